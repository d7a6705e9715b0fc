/*
 * Holds a nullable key plus a long and a short description as public fields.
 */
using System;

namespace Model.Entities
{
    public class Ent_Cat_Institucion
    {
        public Nullable<int> cveInstitucion;
        public string descripcion;
        public string descripcion_corta;

        
    }
}
