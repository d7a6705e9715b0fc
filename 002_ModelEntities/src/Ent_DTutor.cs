/*
 * Holds one person record keyed by cveTutor, with name parts, birth data, sex, curp, a
 * cveParentesco key, address, phones, email, the capturing cveOperador and capture, update and
 * sync dates, as public fields.
 */
using System;

namespace Model.Entities
{
    public class Ent_DTutor
    {
        public string cveTutor;
        public string nombre;
        public string aPaterno;
        public string aMaterno;
        public Nullable<int> cveEntidadNacimiento;
        public Nullable<System.DateTime> fecNacimiento;
        public Nullable<int> cveSexo;
        public string curp;
        public Nullable<int> cveParentesco;
        public string direccion;
        public string telefonoCasa;
        public string telefonoCelular;
        public string email;
        public string cveOperador;
        public Nullable<System.DateTime> fecCaptura;
        /// <summary>
        /// The update date is named fechaActualizacion here, where most sibling entities use
        /// fecActualizacion, so code that matches members by name must handle both.
        /// </summary>
        public Nullable<System.DateTime> fechaActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;

        
    }
}
