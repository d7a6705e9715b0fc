/*
 * Builds the point series for a chart of IMC against age in months for one child. The constructor
 * reads two history tables, first from bsnValoracion and then from bsnUnidadSalud, and turns each
 * row into a point. It then appends the current valuation, unless the shared Niño instance has
 * consulta_grafica set.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Runtime.Serialization.Json;
using wpf_DORTANOR_escolar.App_Code.Business;

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    public class CDFViewModel
    {
        public ObservableCollection<CDFPlot> CDFPlotCollection { get; set; }
        Niño niño = Niño.getInstance();
        public CDFViewModel(Double edad, Double imc,string cveNiño)
        {
            CDFPlotCollection = new ObservableCollection<CDFPlot>();
            DataTable historico = new wpf_DORTANOR_escolar.App_Code.Business.bsnValoracion().obtenerHistorico(cveNiño);
            if (historico != null && historico.Rows.Count > 0)
            {
                foreach (DataRow dr in historico.Rows)
                {
                    double im;
                    im = double.Parse(dr["imc"].ToString());
                    DateTime FN = DateTime.Parse(dr["fecNacimiento"].ToString());
                    DateTime FV = DateTime.Parse(dr["fecValoracion"].ToString());
                    // Age in months at the valuation date: whole years, minus one if the birthday
                    // has not arrived yet, then the leftover months. Example: born 2010-05-20 and
                    // valued 2018-03-10 gives 8-1 = 7 years and 3-5-1 = -3 months, plus 12 = 9, so
                    // 7*12+9 = 93.
                    int edad_val = FV.Year - FN.Year;
                    if (FV.Month < FN.Month || (FV.Month == FN.Month && FV.Day < FN.Day)) edad_val--;

                    int edadMeses_val = FV.Month - FN.Month;
                    if (FV.Day < FN.Day) edadMeses_val--;
                    if (edadMeses_val < 0) edadMeses_val += 12;
                    double edadent2;
                    edadent2 = edad_val * 12 + edadMeses_val;
                    // edad, IMC
                    CDFPlotCollection.Add(new CDFPlot(edadent2, im));
                }
            }
            // Same conversion for the second history table; its points come after the first
            // table's points in the collection.
            DataTable valHist = new bsnUnidadSalud().obtenerHistorico(cveNiño);
            if (valHist != null && valHist.Rows.Count > 0)
            {
                foreach (DataRow dr in valHist.Rows)
                {
                    double im;
                    im = double.Parse(dr["imc"].ToString());
                    DateTime FN = DateTime.Parse(dr["fecNacimiento"].ToString());
                    DateTime FV = DateTime.Parse(dr["fecValoracion"].ToString());
                    int edad_val = FV.Year - FN.Year;
                    if (FV.Month < FN.Month || (FV.Month == FN.Month && FV.Day < FN.Day)) edad_val--;

                    int edadMeses_val = FV.Month - FN.Month;
                    if (FV.Day < FN.Day) edadMeses_val--;
                    if (edadMeses_val < 0) edadMeses_val += 12;
                    double edadent2;
                    edadent2 = edad_val * 12 + edadMeses_val;
                    // edad, IMC
                    CDFPlotCollection.Add(new CDFPlot(edadent2, im));
                }
            }
            // The current point uses the edad and imc arguments as given, without the date
            // conversion above.
            if(!niño.consulta_grafica)
             CDFPlotCollection.Add(new CDFPlot(edad, imc));
        }
    }
}
