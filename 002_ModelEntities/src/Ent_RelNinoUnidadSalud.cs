/*
 * Links one cveNino to a clues value, with a nullable update date.
 */
using System;

namespace Model.Entities
{
    public class Ent_RelNinoUnidadSalud
    {
        public string clues;
        public string cveNino;
        public Nullable<System.DateTime> fecActualizacion;

        
    }
}
