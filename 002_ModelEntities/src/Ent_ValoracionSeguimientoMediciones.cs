/*
 * Holds one record keyed by clues and cveNiño, with a valuation date, key and hash, peso, talla
 * and cc with the imc and ICE values and their risk codes, eye codes and a summary string, a
 * fecProximaCita date, and sync state and dates. It mirrors the matching fields of
 * Ent_DValoracion, but has no school, brigade, operator or period keys.
 */
using System;

namespace Model.Entities
{
    public class Ent_ValoracionSeguimientoMediciones
    {
        public string clues;
        public string cveNiño;
        public Nullable<System.DateTime> fecValoracion;
        public Nullable<int> cveValoracion;
        public string hashValoracion;
        /// <summary>
        /// peso, talla and cc are plain double, not nullable, so an unset value reads as 0.0 and
        /// cannot be told apart from a recorded zero.
        /// </summary>
        public double peso;
        public double talla;
        public double cc;
        public Nullable<int> BtallaParaEdad;
        public Nullable<double> tallaMadre;
        public Nullable<double> tallaPadre;
        public Nullable<double> tallaBlancoFam;
        public Nullable<int> tallaEvalBlancoFam;
        public Nullable<double> imc;
        public Nullable<int> riesgoIMCparaEdad;
        public Nullable<double> ICE;
        public Nullable<int> riesgoICE;
        public Nullable<int> BclasifEdoNutricional;
        public Nullable<System.DateTime> fecAgudeza;
        public Nullable<int> cveOjoIzq;
        public Nullable<int> rCveOjoIzq;
        public Nullable<int> cveOjoDer;
        public Nullable<int> rCveOjoDer;
        public Nullable<int> BcveClasifAgudezaVisual;
        public string resumenAgudezaVisual;
        public Nullable<int> cveRiesgoValoracion;
        public Nullable<System.DateTime> fecProximaCita;
        public Nullable<int> cveEstatusSync;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;
      
    }
}
