/*
 * Holds one record of location keys, clues, description, password, responsible name and update
 * date. Unlike its sibling entities it exposes auto-implemented properties rather than fields, so
 * reflection through GetProperties finds these members and GetFields does not.
 */
using System;

namespace Model.Entities
{
    public class Ent_Cat_UnidadMedica
    {
        public Nullable<int> cveInstitucion { get; set; }
        public Nullable<int> cveEntidad { get; set; }
        public Nullable<int> cveJurisdiccion { get; set; }
        public Nullable<int> cveMunicipio { get; set; }
        public Nullable<int> cveLocalidad { get; set; }
        public string clues { get; set; }
        public string descripcion { get; set; }
        public string contrasena { get; set; }
        public string nombre_responsable { get; set; }
        public Nullable<System.DateTime> fechaActualizacion { get; set; }

        
    }
}
