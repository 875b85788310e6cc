/*
 * Plain settable data for one rolling news entry, with Id, Type, Declaredate, Edittit, Classcode
 * and Classname as in NewItem, plus Databasetype and IsValid, both kept as strings.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class RollingNewItem
    {
        public int Id { get; set; }

        public int Type { get; set; }

        public DateTime Declaredate { get; set; }

        public string Edittit { get; set; }

        public string Classcode { get; set; }

        public string Classname { get; set; }

        public string Databasetype { get; set; }

        public string IsValid { get; set; }
    }
}
