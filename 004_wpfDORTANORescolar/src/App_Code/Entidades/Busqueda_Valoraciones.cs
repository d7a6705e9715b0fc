/*
 * Flat record for one valuation in search results, keyed by cveNiño and cveValoracion. Every other
 * field, including both valuation dates, the IMC and ICE values and the color fields, is carried
 * as a string.
 */
namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    class Busqueda_Valoraciones
    {
        public string Status { get; set; }
        public string cveNiño { get; set; }
        public int cveValoracion { get; set; }
        public string fecValNutricional { get; set; }
        public string fecValAgudezaVisual { get; set; }
        public string IMC { get; set; }
        public string ICE { get; set; }
        public string derecho { get; set; }
        public string izquierdo { get; set; }
        public string agudezaVisual { get; set; }
        public string estatusSincronizacion { get; set; }
        public string resultado { get; set; }
        public string color { get; set; }
        public string descripcion_color { get; set; }

    }
}
