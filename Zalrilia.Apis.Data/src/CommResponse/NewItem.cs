/*
 * Plain settable data for one news entry, with Id, Type, Declaredate, Edittit, Classcode and
 * Classname.
 */
using System;

namespace Zalrilia.Apis.Data.CommResponse
{
    public class NewItem
    {
        public int Id { get; set; }

        public int Type { get; set; }

        public DateTime Declaredate { get; set; }

        public string Edittit { get; set; }

        public string Classcode { get; set; }

        public string Classname { get; set; }
    }
}
