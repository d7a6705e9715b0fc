/*
 * Holds a record like Ent_DEntregaResultados, but keyed by clues instead of school, brigade and
 * operator keys, with an extra clues2doNivel field.
 */
using System;

namespace Model.Entities
{
    public class Ent_DEntregaResultados_UM
    {
        public string clues;
        /// <summary>
        /// The key is named cveNiño here, not cveNino as in Ent_DNino, so mapping by member name
        /// will not pair them.
        /// </summary>
        public string cveNiño;
        public string cveValoracion;
        public Nullable<System.DateTime> fecValoracion;
        public Nullable<int> cveRiesgo;
        public Nullable<int> Basistencia;
        public Nullable<int> cveAfiliacion;
        public string clues2doNivel;
        public Nullable<int> cveEstatusSync;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<System.DateTime> fecActualizacion;

        
    }
}
