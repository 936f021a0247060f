/*
 * Wraps the calStorage entries in one list, the file's root.
 */
using System.Collections.Generic;

namespace PeCODPro
{
    /// <summary>Root of serialCalStore.xml.</summary>
    public class calStoreList
    {
        public List<calStorage> masterList;

        public calStoreList() { }
    }
}
