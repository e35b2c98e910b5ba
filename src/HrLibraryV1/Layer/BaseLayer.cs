using HrLibraryV1.Model.Erp;
using System.Collections.Generic;
using System.Linq;

namespace HrLibraryV1.Layer
{
    public abstract class BaseLayer<T> where T : class
    {
        // All rows of the table, read from the database each call.
        public List<T> Get()
        {
            // Fresh context per call; ToList loads the rows before the context is disposed.
            using (var db = new ErpContext())
            {
                return db.Set<T>().ToList();
            }
        }
    }
}
