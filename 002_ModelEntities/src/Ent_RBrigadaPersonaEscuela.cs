/*
 * Holds the same school, operator, brigade and date fields as Ent_HBrigadaPersonaEscuela, minus
 * fecha, with cveEstatusSync again stored as a string.
 */
using System;

namespace Model.Entities
{
    public class Ent_RBrigadaPersonaEscuela
    {

        public string cveEscuela;
        public string cveOperador;
        public string cveBrigada;
        public string nombre_brigada;
        public string cveEstatusSync;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;
        
    }
}
