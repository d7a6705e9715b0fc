/*
 * Holds one record keyed by cveEntidad and cveJurisdiccion, with a description, login fields, a
 * responsible name and an update date; nothing here enforces the key.
 */
using System;

namespace Model.Entities
{
    public class Ent_Cat_Jurisdiccion
    {
        public Nullable<int> cveEntidad;
        public Nullable<int> cveJurisdiccion;
        public string descripcion;
        public string cveUsuario;
        public string contrasena;
        public string nombre_responsable;
        public Nullable<System.DateTime> fechaActualizacion;

        
    }
}
