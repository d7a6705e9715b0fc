/*
 * Holds one record keyed by cveNino and linked to a cveTutor. It carries name parts, birth data,
 * curp, affiliation, school level and grade, consent, the cveOido answer codes, a reference clues,
 * sync state and dates, and parent links, all as public fields. Every value-type field is
 * nullable, so unset values stay null instead of defaulting to zero.
 */
using System;

namespace Model.Entities
{
    public class Ent_DNino
    {
        public string cveNino;
        public string cveTutor;
        public string nombre;
        public string aPaterno;
        public string aMaterno;
        public Nullable<int> cveEntidadNacimiento;
        public Nullable<System.DateTime> fecNacimiento;
        public Nullable<int> cveSexo;
        public string curp;
        /// <summary>
        /// cveAfiliacion is a string here but a Nullable&lt;int&gt; in Ent_DEntregaResultados, so
        /// values need parsing when moved between them.
        /// </summary>
        public string cveAfiliacion;
        public string numAfiliacion;
        public Nullable<int> cveNivelEscolar;
        public Nullable<int> cveGradoEscolar;
        public Nullable<int> BConsentimeinto;
        public string cveOperador;
        /// <summary>
        /// pesoNacer and tallaNacer are Nullable&lt;double&gt;, while pesoMadreEmbarazo further
        /// down is a Nullable&lt;int&gt;, so fractional values are kept only in the first two.
        /// </summary>
        public Nullable<double> pesoNacer;
        public Nullable<double> tallaNacer;
        public Nullable<int> cvePeriodoLactanica;
        public Nullable<int> BusaLentes;
        public Nullable<int> cveOidoInfeccioens;
        public Nullable<int> cveOidoPreguntas;
        public Nullable<int> cveOidoDeformacion;
        public Nullable<int> cveOidoVolumen;
        public string cluesReferenica;
        public Nullable<int> cveEsatusSync;
        public Nullable<System.DateTime> fecSincronizacion;
        public Nullable<System.DateTime> fecCaptura;
        public Nullable<System.DateTime> fecActualizacion;
        public Nullable<int> cveDMadre;
        public Nullable<int> pesoMadreEmbarazo;
        public Nullable<int> cveDPadre;
        public Nullable<int> cveGrupo;

        
    }
}
