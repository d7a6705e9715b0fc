/*
 * Holds one person record with name parts, birth date, sex, email, location and profession keys,
 * and capture, update and sync dates, all as public fields. Bpasante and BAprendeOrg are
 * Nullable<int> rather than bool, so they can hold null or any integer, and readers must decide
 * how to interpret each.
 */
using System;

namespace Model.Entities
{
    public class Ent_DBrigadista
    {
        public string cveOperador;
        public string nombre;
        public string aPaterno;
        public string aMaterno;
        public Nullable<System.DateTime> fecNacimiento;
        public Nullable<int> cveSexo;
        public string email;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<int> cveEntidadDomicilio;
        public Nullable<int> cveJurisdiccionDomicilio;
        public Nullable<int> cveEntidadNacimiento;
        public Nullable<int> cveProfesion;
        public Nullable<int> Bpasante;
        public Nullable<int> BAprendeOrg;

        
    }
}
