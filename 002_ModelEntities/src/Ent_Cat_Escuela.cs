/*
 * Holds one record of location keys, login fields, name, address and creation/update dates as
 * plain public fields. Numeric keys and dates are nullable, and nothing here checks the values.
 */
using System;

namespace Model.Entities
{
    public class Ent_Cat_Escuela
    {
        public Nullable<int> cveEntidad;
        public Nullable<int> cveJurisdiccion;
        public Nullable<int> cveMunicipio;
        public Nullable<int> cveLocalidad;
        public string cveUsuario;
        public string contrasena;
        public string cveEscuela;
        public Nullable<int> cveTurno;
        public string nombre;
        public string nombre_responsable;
        public string domicilio;
        /// <summary>
        /// cp is a string, so any leading zeros in the value are kept.
        /// </summary>
        public string cp;
        public Nullable<System.DateTime> fechaActualizacion;
        public Nullable<System.DateTime> fechaCreacion;

        
    }
}
