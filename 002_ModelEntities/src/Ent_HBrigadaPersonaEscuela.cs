/*
 * Links a cveEscuela, cveOperador and cveBrigada with a nombre_brigada, a fecha and capture,
 * update and sync dates.
 */
using System;

namespace Model.Entities
{
    public class Ent_HBrigadaPersonaEscuela
    {

        public string cveEscuela;
        public string cveOperador;
        /// <summary>
        /// fecha is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime fecha;
        public string cveBrigada;
        public string nombre_brigada;
        public string cveEstatusSync;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;
        
    }
}
