/*
 * Holds one record for a cveNino at a cveEscuela with year, period, brigade and operator keys, a
 * hashValoracion string, peso, talla, cc, imc and ICE values with their risk codes, eye codes,
 * school level, sync state and dates. No field is computed from another here: each holds whatever
 * the caller assigns, so imc, ICE and the risk codes are not recomputed when peso or talla change.
 * Every value-type field is nullable.
 */
using System;

namespace Model.Entities
{
    public class Ent_DValoracion
    {
        public string cveNino;
        public string cveEscuela;
        public string cveValoracion;
        public Nullable<int> anio;
        public Nullable<int> periodo;
        public string cveBrigada;
        public string cveOperador;
        public string hashValoracion;
        public Nullable<System.DateTime> fecValoracion;
        public Nullable<double> peso;
        public Nullable<double> talla;
        public Nullable<double> cc;
        public Nullable<int> btallaParaEdad;
        public Nullable<double> tallaMadre;
        public Nullable<double> tallaPadre;
        public Nullable<double> tallaBlancoFam;
        public Nullable<int> tallaEvalBlancoFam;
        public Nullable<double> imc;
        public Nullable<int> riesgoIMCparaEdad;
        public Nullable<double> ICE;
        public Nullable<int> riesgoICE;
        public Nullable<int> bclasifEdoNutricional;
        public Nullable<System.DateTime> fecAgudeza;
        /// <summary>
        /// Each eye has a cve code and an r-prefixed code kept side by side. Both are independent
        /// Nullable&lt;int&gt; fields, and no link between them is enforced.
        /// </summary>
        public Nullable<int> cveOjoIzq;
        public Nullable<int> rCveOjoIzq;
        public Nullable<int> cveOjoDer;
        public Nullable<int> rCveOjoDer;
        public Nullable<int> bclasifAgudezaVisual;
        public string resumenAgudezaVisual;
        public Nullable<int> cveRiesgoValoracion;
        public Nullable<int> cveNivelEscolar;
        public Nullable<int> cveGradoEscolar;
        public Nullable<int> cveEstatusSync;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<int> cveGrupo;

        
    }
}
