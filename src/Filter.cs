/*
 * Holds a list of filter names and the name of the default filter.
 */
using System.Collections.Generic;

namespace TalneZo
{
    public class Filter
    {
        /// <summary>
        /// filter Names
        /// </summary>
        public List<string> FilterNames { get; set; }  
        public string DefaultFilter { get; set; }
    }
}
