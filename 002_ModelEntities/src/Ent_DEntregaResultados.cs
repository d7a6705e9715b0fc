/*
 * Holds one record joining the cveEscuela, cveBrigada, cveOperador, cveNino and cveValoracion keys
 * with risk, attendance and affiliation codes, clues and sync dates, as public fields.
 */
using System;

namespace Model.Entities
{
    public class Ent_DEntregaResultados
    {
        public string cveEscuela;
        public string cveBrigada;
        public string cveOperador;
        public string cveNino;
        /// <summary>
        /// cveValoracion is a string here, while Ent_DValoracionSeguimiento holds it as
        /// Nullable&lt;int&gt;, so copying between them needs a conversion.
        /// </summary>
        public string cveValoracion;
        public Nullable<System.DateTime> fecValoracion;
        public Nullable<int> cveRiesgo;
        public Nullable<int> Basistencia;
        public Nullable<int> cveAfiliacion;
        public string clues;
        public Nullable<int> cveEstatusSync;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<System.DateTime> fecActualizacion;

        
    }
}
