/*
 * Carries one record of device and location fields as public mutable fields with no logic. Numeric
 * and date fields are nullable, so unset values read as null.
 */
using System;

namespace Model.Entities
{
    public class Ent_ActivacionDsipositivo
    {
        public string cve_dispositivo;
        public Nullable<int> cveEntidad;
        public Nullable<int> cveJurisdiccion;
        public string clave;
        public Nullable<int> validado;
        public string cveEscuela;
        public Nullable<System.DateTime> fechaInstalacion;
        public Nullable<int> instalacion;

        
    }
}
