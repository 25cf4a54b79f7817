/*
 * Holds filter names and a default filter name, in the same shape as Filter.
 */
using System.Collections.Generic;

namespace TalneZo
{
    public class FilterRetailys
    {
        /// <summary>
        /// filter Names
        /// </summary>
        public List<string> FilterNames { get; set; }  
        public string DefaultFilter { get; set; }
    }
}
