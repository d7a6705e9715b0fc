/*
 * Flat record for one child in search results: identifiers, names, affiliation, state and CURP as
 * text, with birth date and age also as strings, while consecutivo, the sex key, the group key and
 * the capture date keep typed values.
 */
namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    class Busqueda
    {
        public int consecutivo { get; set; }
        public string cveNiño { get; set; }
        public string nombre { get; set; }
        public string paterno { get; set; }
        public string materno { get; set; }
        public string fecNacimiento { get; set; }
        public string edad { get; set; }
        public string numAfiliacion { get; set; }
        public string entidad { get; set; }
        public string curp { get; set; }
        public int cveSexo { get; set; }
        public System.DateTime fecCaptura { get; set; }
        public string estatus { get; set; }
        public int cveGrupo { get; set; }
        public string tipo_ingreso { get; set; }
    }
}
