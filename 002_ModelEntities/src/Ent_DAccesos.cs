/*
 * Links a cveDispositivo to a cveEscuela, with a nullable update date.
 */
using System;

namespace Model.Entities
{
    public class Ent_DAccesos
    {
        public string cveDispositivo;
        public string cveEscuela;
        public Nullable<System.DateTime> fecActualizacion;

        
    }
}
