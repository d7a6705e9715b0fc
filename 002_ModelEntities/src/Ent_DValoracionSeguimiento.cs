/*
 * Holds one record for a cveNino with school, brigade and operator keys, the answer codes
 * cveComeFrutas through cveHrsActividadFis, numeric readings from frecuenciaCardiaca through
 * glucemia, a Banemia marker and capture, sync and update dates. All value-type fields are
 * nullable, and nothing is validated or computed.
 */
using System;

namespace Model.Entities
{
    public class Ent_DValoracionSeguimiento
    {
        public string cveEscuela;
        public string cveBrigada;
        public string cveOperador;
        public string cveNino;
        /// <summary>
        /// cveValoracion is a Nullable&lt;int&gt; here but a string in Ent_DValoracion and
        /// Ent_DEntregaResultados, so linking these records needs a conversion.
        /// </summary>
        public Nullable<int> cveValoracion;
        public Nullable<int> cveComeFrutas;
        public Nullable<int> cveComeVerduras;
        public Nullable<int> cveComeCasa;
        public Nullable<int> cveBebidasDulces;
        public Nullable<int> cveBebeAgua;
        public Nullable<int> cveComeChatarra;
        public Nullable<int> cveHrsTelevision;
        public Nullable<int> cveHrsActividadFis;
        public Nullable<int> frecuenciaCardiaca;
        public Nullable<int> frecuenciaRespiratoria;
        /// <summary>
        /// temperatura and creatinina are Nullable&lt;double&gt;, while the other readings are
        /// Nullable&lt;int&gt;, so only these two keep fractional values.
        /// </summary>
        public Nullable<double> temperatura;
        public Nullable<int> sistolica;
        public Nullable<int> diastolica;
        public Nullable<int> cveS_TA;
        public Nullable<int> cTotal;
        public Nullable<int> cLDL;
        public Nullable<int> cHDL;
        public Nullable<int> trigliceridos;
        public Nullable<double> creatinina;
        public Nullable<int> glucemia;
        public Nullable<int> Banemia;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<System.DateTime> fecActualizacion;

        
    }
}
