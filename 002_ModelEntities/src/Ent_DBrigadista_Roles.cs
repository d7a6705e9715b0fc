/*
 * Holds one record per cveOperador with login fields, role, cveMotivoBaja, observations, clues, an
 * enabled marker and capture, update and sync dates.
 */
using System;

namespace Model.Entities
{
    public class Ent_DBrigadista_Roles
    {
        public string cveOperador;
        public string usuario;
        public string contrasena;
        public Nullable<int> cveRol;
        public Nullable<int> cveMotivoBaja;
        public string observaciones;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;
        public string clues;
        /// <summary>
        /// Bhabilitado is a Nullable&lt;int&gt;, so null stays distinct from 0 and callers must
        /// decide how to read each.
        /// </summary>
        public Nullable<int> Bhabilitado;

        
    }
}
