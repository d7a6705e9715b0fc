/*
 * Holds one record keyed by clues and cveNiño, with a valuation date, key and hashValoracion, the
 * answer codes cveComeFrutas through cveHrsActividadFis, readings with r-prefixed companion codes,
 * a laboratory study date and values, free-text recomendaciones, and sync state and dates. Unlike
 * Ent_DValoracionSeguimiento it has no school, brigade or operator keys, and it holds hemoglobina
 * where that class has Banemia. All value-type fields are nullable.
 */
using System;

namespace Model.Entities
{
    public class Ent_ValoracionSeguimientoLaboratorio
    {
        public string clues;
        public string cveNiño;
        public Nullable<System.DateTime> fecValoracion;
        public Nullable<int> cveValoracion;
        public string hashValoracion;
        public Nullable<int> cveComeFrutas;
        public Nullable<int> cveComeVerduras;
        public Nullable<int> cveComeCasa;
        public Nullable<int> cveBebidasDulces;
        public Nullable<int> cveBebeAgua;
        public Nullable<int> cveComeChatarra;
        public Nullable<int> cveHrsTelevision;
        public Nullable<int> cveHrsActividadFis;
        public Nullable<int> frecuenciaCardiaca;
        /// <summary>
        /// Each r-prefixed field sits next to the reading it follows and is a separate
        /// Nullable&lt;int&gt;, so nothing here keeps a pair consistent.
        /// </summary>
        public Nullable<int> rFrecuenciaCardiaca;
        public Nullable<int> frecuenciaRespiratoria;
        public Nullable<int> rFrecuenciaRespiratoria;
        public Nullable<double> temperatura;
        public Nullable<int> rTemperatura;
        public Nullable<int> sistolica;
        public Nullable<int> diastolica;
        /// <summary>
        /// A single rPresionArterial field follows both sistolica and diastolica.
        /// </summary>
        public Nullable<int> rPresionArterial;
        public Nullable<System.DateTime> fecEstudioLaboratorio;
        public Nullable<int> cTotal;
        public Nullable<int> cLDL;
        public Nullable<int> cHDL;
        public Nullable<int> trigliceridos;
        public Nullable<double> creatinina;
        public Nullable<int> glucemia;
        public Nullable<double> hemoglobina;
        public string recomendaciones;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<int> cveEstatusSync;
        
    }
}
