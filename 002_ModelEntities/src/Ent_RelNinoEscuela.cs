/*
 * Links one cveNino to one cveEscuela, with a nullable update date.
 */
using System;

namespace Model.Entities
{
    public class Ent_RelNinoEscuela
    {
        public string cveEscuela;
        public string cveNino;
        public Nullable<System.DateTime> fecActualizacion;

        
    }
}
