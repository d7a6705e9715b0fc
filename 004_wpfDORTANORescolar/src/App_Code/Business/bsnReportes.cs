/*
 * Runs read-only report queries against database views and returns each result as a DataTable.
 * Every method starts with a fresh StringBuilder and DataConexion. It writes a SELECT over one
 * view, filtered by the school key (or, for the health-unit report, by the clues of UnidadSalud),
 * and appends optional date, grade, group or valoration-count clauses. The text and an
 * OleDbParameter array then go to EjecutaSPconParametros. The child and school keys are read from
 * the Niño and Escuela objects held in the fields at the moment a report runs, so those objects
 * must be filled first. Any exception inside a method yields null instead of a table.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    class bsnReportes : bsn
    {
        /// <summary>
        /// Replaced by a new builder at the start of each report method, so text from an earlier
        /// call never carries into the next query.
        /// </summary>
        StringBuilder consulta;
        /// <summary>
        /// Only reporteResultadosValoracion reads this object, taking cveNino and cveValoracion
        /// from it when the method runs.
        /// </summary>
        Entidades.Niño niño = Entidades.Niño.getInstance();
        /// <summary>
        /// Supplies cveEscuela to the school-scoped reports; reporteResultadosUM does not use it
        /// and filters by clues instead.
        /// </summary>
        Entidades.Escuela escuela = Entidades.Escuela.getInstance();

        public bsnReportes()
        {

        }

        #region Reportes de citas UM
        /// <summary>
        /// Reporte que muestra los resultados de la valoración
        /// </summary>
        /// <returns></returns>
        internal DataTable reporteResultadosValoracion()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM REPORTE_RESULTADOS_NIÑOS ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveEscuela = @cveEscuela and cveValoracion = @cveValoracion ");

                // OleDb binds parameters by position rather than by name, so the array must follow
                // the order the placeholders appear in the text: child, then school, then
                // valoration.
                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveEscuela", escuela.cveEscuela);
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb); //el select se realiza bajo parámetros
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                // Any failure, whether in the connection or the query, gives null, so callers must
                // check the result before binding it.
                return null;
            }
        }

        /// <summary>
        /// Realiza la consulta para traer los resultados de la valoración
        /// </summary>
        /// <param name="hoy"></param>
        /// <param name="fecha_inicio"></param>
        /// <param name="fecha_fin"></param>
        /// <param name="cveGrado"></param>
        /// <param name="cveGrupo"></param>
        /// <param name="cveTipoValoracion"></param>
        /// <returns></returns>
        internal DataTable reporteResultados(bool hoy, string fecha_inicio, string fecha_fin, int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM REPORTE_RESULTADOS ");
                // There is no trailing space here, so every clause appended below must begin with
                // its own space.
                consulta.Append("WHERE cveEscuela = @cveEscuela");

                // A date filter is added only when hoy is set or at least one date is given. hoy
                // takes precedence over any dates. A single date on its own adds nothing, because
                // the between form needs both ends.
                if ((string.IsNullOrEmpty(fecha_inicio) == false || string.IsNullOrEmpty(fecha_fin) == false) || hoy == true)
                {
                    if (hoy == true)
                    {
                        // The #...# date literals are written in MM/dd/yyyy order. Both bounds are
                        // strict, so a row matches when fecValoracion is later than midnight at
                        // the start of yesterday and earlier than midnight at the start of
                        // tomorrow.
                        consulta.Append(" AND fecValoracion > #" + DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy") + "# and fecValoracion < #" + DateTime.Now.AddDays(1).ToString("MM/dd/yyyy") + "#");
                    }
                    else if (string.IsNullOrEmpty(fecha_inicio) == false && string.IsNullOrEmpty(fecha_fin) == false)
                    {
                        // DateTime.Parse reads the strings with the current culture, and text it
                        // cannot read throws, so the method returns null. BETWEEN includes both
                        // end dates.
                        consulta.Append(" AND fecValoracion between #" + DateTime.Parse(fecha_inicio).ToString("MM/dd/yyyy") + "# and #" + DateTime.Parse(fecha_fin).ToString("MM/dd/yyyy") + "# ");
                    }
                }

                // A grade or group of zero or below means no filter for it. For example, cveGrado
                // 3 with cveGrupo 0 appends only " and cveGradoEscolar = 3".
                if (cveGrado > 0)
                {
                    consulta.Append(" and cveGradoEscolar = " + cveGrado.ToString());
                }
                if (cveGrupo > 0)
                {
                    consulta.Append(" and cveGrupo = " + cveGrupo.ToString());
                }

                // Only the school key is passed as a parameter; the date, grade and group values
                // are already written into the text.
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", escuela.cveEscuela);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Realiza la consulta para lograr ver los resultados obtenidos por niños de la escuela.
        /// </summary>
        /// <param name="cveGrado"></param>
        /// <param name="cveGrupo"></param>
        /// <param name="cveTipoValoracion"></param>
        /// <returns></returns>
        internal DataTable reporteListadoNominal(int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM REPORTE_NOMINAL ");
                consulta.Append("WHERE cveEscuela = @cveEscuela");

                if (cveGrado > 0)
                {
                    consulta.Append(" and cveGradoEscolar = " + cveGrado.ToString());
                }

                if (cveGrupo > 0)
                {
                    consulta.Append(" and cveGrupo = " + cveGrupo.ToString());
                }

                // Filters by valoration count: 0 keeps children with no valorations, 1 keeps those
                // with at least one, and any other value adds no clause.
                if (cveTipoValoracion > -1)
                {
                    if (cveTipoValoracion == 0)
                    {
                        consulta.Append(" and total_valoraciones = 0 ");
                    }
                    else if (cveTipoValoracion == 1)
                    {
                        consulta.Append(" and total_valoraciones > 0 ");
                    }
                }

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", escuela.cveEscuela);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Reporte para recabar los consentimientos informados del niño por parte del tutor
        /// </summary>
        /// <param name="cveGrado"></param>
        /// <param name="cveGrupo"></param>
        /// <param name="cveTipoValoracion"></param>
        /// <returns></returns>
        internal DataTable reporteConsentimiento(int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM REPORTE_DE_CONSENTIMIENTO ");
                consulta.Append("WHERE cveEscuela = @cveEscuela");

                if (cveGrado > 0)
                {
                    consulta.Append(" and cveGradoEscolar = " + cveGrado.ToString());
                }

                if (cveGrupo > 0)
                {
                    consulta.Append(" and cveGrupo = " + cveGrupo.ToString());
                }

                if (cveTipoValoracion > -1)
                {
                    if (cveTipoValoracion == 0)
                    {
                        consulta.Append(" and total_valoraciones = 0 ");
                    }
                    else if (cveTipoValoracion == 1)
                    {
                        consulta.Append(" and total_valoraciones > 0 ");
                    }
                }

                // The ORDER BY must stay after every WHERE clause, so new filters belong above
                // this line. Rows come sorted by grade, then group, then numPaterno.
                consulta.Append(" ORDER BY cveGradoEscolar, cveGrupo, numPaterno asc ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", escuela.cveEscuela);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Applies the same date, grade and group filtering as reporteResultados, but scopes rows
        /// to the health unit's clues rather than the school. It reads one of two views, chosen by
        /// tipoconsulta.
        /// </summary>
        internal DataTable reporteResultadosUM(bool hoy, string fecha_inicio, string fecha_fin, int cveGrado, int cveGrupo, int cveTipoValoracion, int tipoconsulta)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                // Only the view differs between tipoconsulta 1 and 2; the WHERE text built after
                // this point is shared by both.
                if (tipoconsulta == 1)
                {
                    consulta.Append("SELECT * FROM REPORTE_RESULTADOS_UM ");
                }
                else if (tipoconsulta == 2)
                {
                    consulta.Append("SELECT * FROM REPORTE_RESULTADOS_UM_ULTIMA_CITA ");
                }
                
                consulta.Append("WHERE clues = @clues");

                if ((string.IsNullOrEmpty(fecha_inicio) == false || string.IsNullOrEmpty(fecha_fin) == false) || hoy == true)
                {
                    if (hoy == true)
                    {
                        consulta.Append(" AND fecValoracion > #" + DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy") + "# and fecValoracion < #" + DateTime.Now.AddDays(1).ToString("MM/dd/yyyy") + "#");
                    }
                    else if (string.IsNullOrEmpty(fecha_inicio) == false && string.IsNullOrEmpty(fecha_fin) == false)
                    {
                        consulta.Append(" AND fecValoracion between #" + DateTime.Parse(fecha_inicio).ToString("MM/dd/yyyy") + "# and #" + DateTime.Parse(fecha_fin).ToString("MM/dd/yyyy") + "# ");
                    }
                }

                if (cveGrado > 0)
                {
                    consulta.Append(" and cveGradoEscolar = " + cveGrado.ToString());
                }
                if (cveGrupo > 0)
                {
                    consulta.Append(" and cveGrupo = " + cveGrupo.ToString());
                }

                parametersOleDb = new OleDbParameter[1];
                // The clues value is fetched from UnidadSalud.getInstance() on every call rather
                // than being held in a field like the school.
                parametersOleDb[0] = new OleDbParameter("@clues", Entidades.UnidadSalud.getInstance().clues);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }
        #endregion
    }
}
