/*
 * Data access for a child's records: it reads lookup tables from the OBTIENE_* sources, searches
 * the BUSQUEDAS_NIÑOS_* sources, checks for children already on file, and inserts or updates rows
 * in DNiño, RNiñoEscuela and DEntregaResultados. Each method builds its SQL text in the consulta
 * builder and makes a new DataConexion. It passes the text to EjecutaSPConsulta, or to
 * EjecutaSPconParametros with an OleDbParameter array when the text has placeholders. The school
 * from Escuela.getInstance() scopes the searches and several checks, and the search filters come
 * from the object Niño.getInstance() returns. A child written by grabarRegistroNiño is found by
 * the checks that join RNiñoEscuela only after grabarRegistroEnR adds the link row, while the _um
 * variants look at DNiño alone.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System;
namespace wpf_DORTANOR_escolar.App_Code.Business
{
    /// <summary>
    /// Uses datacon, sqlDT and parametersOleDb without declaring them, so they come from the base
    /// class bsn. Every method overwrites them, so they hold only the connection, parameters and
    /// table from the latest call on this instance.
    /// </summary>
    class bsnNiño:bsn
    {
        /// <summary>
        /// Each method replaces this with a new builder before appending, so no SQL text carries
        /// over from one call to the next.
        /// </summary>
        private StringBuilder consulta = null;
        /// <summary>
        /// Taken once, when the instance is built. The methods that read this field use that
        /// object, while several others call Escuela.getInstance() again into a local of the same
        /// name that hides it.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        
        //constructor
        public bsnNiño() { }


        /// <summary>
        /// Returns every row of OBTIENE_ASISTENCIA with no filter and no parameters.
        /// </summary>
        internal DataTable obtenerAsistencia()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_ASISTENCIA ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                // The message is read and dropped, so no error reaches the caller. The return
                // below then hands back sqlDT as it stood before this call, so after a failure the
                // caller gets whatever table an earlier call on this instance left there. The
                // other query methods with a catch like this behave the same way.
                e.Message.ToString();
            }
            return sqlDT;
        }


        /// <summary>
        /// Returns every row of OBTIENE_INSTITUCIONES, unfiltered.
        /// </summary>
        internal DataTable obtenerInstitucion()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_INSTITUCIONES ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        internal DataTable obtenerResultadosNiñosConRiesgo(int cveNivelEscolar, int cveGradoEscolar)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_RESULTADOS_NIÑOS WHERE cveEscuela = @cveEscuela");
                consulta.Append(" and cveNivelEscolar = ").Append(cveNivelEscolar);
                consulta.Append(" and cveGradoEscolar = ").Append(cveGradoEscolar);
                // The array has one entry because @cveEscuela is the only placeholder in the text.
                // The two integers are already part of the SQL string.
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Limits the rows to the state key of the field esc, whose value is concatenated into the
        /// text instead of being passed as a parameter.
        /// </summary>
        internal DataTable obtieneJurisdicciones()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_JURISDICCION where cveEntidad = " + esc.cveEntidad);
                
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns every row of OBTIENE_GRUPO_ESCOLAR, unfiltered.
        /// </summary>
        internal DataTable obtenerGrupoEscolar()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_GRUPO_ESCOLAR");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same source and filters as obtenerResultadosNiñosConRiesgo, narrowed further to one
        /// child and one valoración. The integers are appended as text, and the school and child
        /// key go in as parameters.
        /// </summary>
        internal DataTable obtenerResultadosNiñosConRiesgoValoracion(int cveNivelEscolar, int cveGradoEscolar, string cveNiño, int cveValoracion)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_RESULTADOS_NIÑOS WHERE cveEscuela = @cveEscuela");
                consulta.Append(" and cveNivelEscolar = ").Append(cveNivelEscolar);
                consulta.Append(" and cveGradoEscolar = ").Append(cveGradoEscolar);
                consulta.Append(" and cveNiño = @cveNiño");
                consulta.Append(" and cveValoracion = ").Append(cveValoracion);
                // OLE DB binds parameters by position, so the array order must match the order of
                // the placeholders in the text: @cveEscuela first, then @cveNiño. Moving a clause
                // means reordering this array too.
                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                // A null child key becomes an empty string, so the query still runs and only
                // matches rows whose cveNiño is empty.
                parametersOleDb[1] = new OleDbParameter("@cveNiño", cveNiño ?? string.Empty);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns every row of OBTIENE_ENTIDADES, unfiltered.
        /// </summary>
        internal DataTable obtieneEntidad()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_ENTIDADES");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Filters by the state and the jurisdicción stored on the field esc. The overload that
        /// takes an int swaps in the caller's jurisdicción.
        /// </summary>
        internal DataTable obtieneUnidadSaludReferencia()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_UNIDADES_REFERENCIA where cveEntidad = ").Append(esc.cveEntidad)
                    .Append(" and cveJurisdiccion = ").Append(esc.cveJurisdiccion);
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns every row of OBTIENE_OPCIONES_SI_NO_SE_SABE, unfiltered.
        /// </summary>
        internal DataTable obtieneOpcionesNoSiNoSeSabe()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_OPCIONES_SI_NO_SE_SABE");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns every row of OBTIENE_PERIODO_LECHE_MATERNA, unfiltered.
        /// </summary>
        internal DataTable obtienePeriodoLecheMaterna()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_PERIODO_LECHE_MATERNA ");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns the full OBTIENE_GRADO_ESCOLAR list. The overload that takes an int limits it to
        /// grades up to 3.
        /// </summary>
        internal DataTable obtenerGradoEscolar()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_GRADO_ESCOLAR ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns every row of OBTIENE_NIVEL_ESCOLAR, unfiltered.
        /// </summary>
        internal DataTable obtenerNivelEscolar()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_NIVEL_ESCOLAR");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }


        /// <summary>
        /// Reads OBTIENE_PARENTESCO, unfiltered.
        /// </summary>
        internal DataTable obtieneRelacionNiño()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_PARENTESCO ");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Searches BUSQUEDAS_NIÑOS_SEGUIMIENTO in the current school. The name filters come from
        /// the fields of the object Niño.getInstance() returns, not from a parameter, so the caller
        /// must fill those fields before calling. The filter is always scoped to the school. Each
        /// name part adds a clause only when it is non-empty, so with all three empty the method
        /// returns every row for the school.
        /// </summary>
        internal DataTable buscarNiñoParaSeguimiento()
        {
            Niño resultado = Niño.getInstance();
            try
            {
                consulta = new StringBuilder();
                Escuela esc = Escuela.getInstance();
                List<OleDbParameter> parametros = new List<OleDbParameter>();
                consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_SEGUIMIENTO P ");
                consulta.Append("WHERE P.cveEscuela = @cveEscuela");
                parametros.Add(new OleDbParameter("@cveEscuela", esc.cveEscuela));
                // The clause and its parameter are appended together, which keeps the array order
                // the same as the placeholder order. For example, nombre "Ana", an empty aPaterno
                // and aMaterno "Ruiz" give the parameters [cveEscuela, "%Ana%", "%Ruiz%"] and only
                // the nombre and aMaterno LIKE clauses. The % on both sides lets the text match
                // anywhere in the column.
                if (!string.IsNullOrEmpty(resultado.nombre))
                {
                    consulta.Append(" AND P.nombre like @nombre ");
                    parametros.Add(new OleDbParameter("@nombre", "%" + resultado.nombre + "%"));
                }
                if (!string.IsNullOrEmpty(resultado.aPaterno))
                {
                    consulta.Append(" AND P.aPaterno like @aPaterno");
                    parametros.Add(new OleDbParameter("@aPaterno", "%" + resultado.aPaterno + "%"));
                }
                if (!string.IsNullOrEmpty(resultado.aMaterno))
                {
                    consulta.Append(" AND P.aMaterno like @aMaterno");
                    parametros.Add(new OleDbParameter("@aMaterno", "%" + resultado.aMaterno + "%"));
                }

                // The ORDER BY goes after every optional AND clause, so it must stay the last
                // thing appended.
                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre");

                datacon = new DataConexion();
                // The list becomes an array only after the last optional clause is added, so the
                // count matches the placeholders actually in the text.
                parametersOleDb = parametros.ToArray();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same optional-name search as buscarNiñoParaSeguimiento, run over
        /// BUSQUEDAS_NIÑOS_MAX_CITA. The same rules apply: the filters come from
        /// Niño.getInstance(), the school is always applied, and empty fields are skipped.
        /// </summary>
        internal DataTable buscarNiñoTotal()
        {
            Niño resultado = Niño.getInstance();
            try
            {
                consulta = new StringBuilder();
                Escuela esc = Escuela.getInstance();
                List<OleDbParameter> parametros = new List<OleDbParameter>();
                consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_MAX_CITA P ");
                consulta.Append("WHERE P.cveEscuela = @cveEscuela");
                parametros.Add(new OleDbParameter("@cveEscuela", esc.cveEscuela));
                if (!string.IsNullOrEmpty(resultado.nombre))
                {
                    consulta.Append(" AND P.nombre like @nombre ");
                    parametros.Add(new OleDbParameter("@nombre", "%" + resultado.nombre + "%"));
                }
                if (!string.IsNullOrEmpty(resultado.aPaterno))
                {
                    consulta.Append(" AND P.aPaterno like @aPaterno");
                    parametros.Add(new OleDbParameter("@aPaterno", "%" + resultado.aPaterno + "%"));
                }
                if (!string.IsNullOrEmpty(resultado.aMaterno))
                {
                    consulta.Append(" AND P.aMaterno like @aMaterno");
                    parametros.Add(new OleDbParameter("@aMaterno", "%" + resultado.aMaterno + "%"));
                }
                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre");

                datacon = new DataConexion();
                parametersOleDb = parametros.ToArray();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same optional-name search again, over BUSQUEDAS_NIÑOS_PARA_VALORAR and ordered by
        /// paternal surname, maternal surname, then name.
        /// </summary>
        internal DataTable buscarNiño()
        {
            Niño resultado = Niño.getInstance();
            try
            {
                consulta = new StringBuilder();
                Escuela esc = Escuela.getInstance();
                List<OleDbParameter> parametros = new List<OleDbParameter>();
                consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_PARA_VALORAR P ");
                consulta.Append("WHERE P.cveEscuela = @cveEscuela");
                parametros.Add(new OleDbParameter("@cveEscuela", esc.cveEscuela));
                if (!string.IsNullOrEmpty(resultado.nombre))
                {
                    consulta.Append(" AND P.nombre like @nombre ");
                    parametros.Add(new OleDbParameter("@nombre", "%" + resultado.nombre + "%"));
                }
                if (!string.IsNullOrEmpty(resultado.aPaterno))
                {
                    consulta.Append(" AND P.aPaterno like @aPaterno");
                    parametros.Add(new OleDbParameter("@aPaterno", "%" + resultado.aPaterno + "%"));
                }
                if (!string.IsNullOrEmpty(resultado.aMaterno))
                {
                    consulta.Append(" AND P.aMaterno like @aMaterno");
                    parametros.Add(new OleDbParameter("@aMaterno", "%" + resultado.aMaterno + "%"));
                }
                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre");

                datacon = new DataConexion();
                parametersOleDb = parametros.ToArray();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }


        /// <summary>
        /// Looks up the CUnidadMedica row with the given clues and returns its cveJurisdiccion as
        /// an int. A null clues becomes an empty string before it is bound.
        /// </summary>
        internal int obtieneJurisdiccion_UM(string unidad_salud)
        {

            try
            {
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM CUnidadMedica ");
                consulta.Append("WHERE clues = @clues");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@clues", unidad_salud ?? string.Empty);
                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                // Only the first row is read. When nothing matches, Rows[0] throws, and when the
                // value is not a whole number, int.Parse throws. Either way the catch returns -1,
                // so -1 means that no jurisdicción could be read.
                int cvejur = int.Parse(sqlDT.Rows[0]["cveJurisdiccion"].ToString());
                return cvejur;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Returns the rows in BUSQUEDAS_NIÑOS_MAX_CITA for the current school whose nombre and
        /// aPaterno equal the shared child's exactly. Unlike the LIKE searches there are no
        /// wildcards, and aMaterno is not compared. countNiñoHomonimos counts the same two-name
        /// match against DNiño instead.
        /// </summary>
        internal DataTable buscarNiñoHomonimo()
        {
            Niño resultado = Niño.getInstance();
            Escuela esc = Escuela.getInstance();
            try
            {
                consulta = new StringBuilder();
                consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_MAX_CITA P ");
                consulta.Append("WHERE P.cveEscuela = @cveEscuela");
                consulta.Append(" AND P.nombre = @nombre ");
                consulta.Append(" AND P.aPaterno = @aPaterno");
                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre ");
                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                // Null names become empty strings so the parameters always have a value. A child
                // with no name then matches only rows whose name is empty.
                parametersOleDb[1] = new OleDbParameter("@nombre", resultado.nombre ?? string.Empty);
                parametersOleDb[2] = new OleDbParameter("@aPaterno", resultado.aPaterno ?? string.Empty);

                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }


        /// <summary>
        /// Reads OBTIENE_DATOS_NIÑO for the cveNino of the child passed in. With no match the
        /// result is an empty table rather than an error.
        /// </summary>
        internal DataTable obtenerDatosNiño(Niño niño)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_DATOS_NIÑO WHERE cveNiño = @cveNiño");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Overwrites the DEntregaResultados row for the child's key. It returns true when the
        /// statement ran without an exception and false when one was thrown. The number of rows
        /// changed is not checked, so an unknown key still returns true.
        /// </summary>
        internal bool actualizarEntregaResultados(Entrega_Resultados resultados)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DEntregaResultados ");
                consulta.Append("SET Basistencia = @Basistencia, cveAfiliacion = @cveAfiliacion, clues = @clues, cveEstatusSync = @cveEstatusSync ");
                consulta.Append("WHERE cveNiño = @cveNiño");
                parametersOleDb = new OleDbParameter[5];
                parametersOleDb[0] = new OleDbParameter("@Basistencia", resultados.cveAsistencia);
                // The afiliación and clues values pass through the objectNull helpers before
                // binding, while cveAsistencia and cveNiño are bound as they are.
                parametersOleDb[1] = new OleDbParameter("@cveAfiliacion", objectNull.nulosMenosUno(resultados.cveInstitucion));
                parametersOleDb[2] = new OleDbParameter("@clues", objectNull.nulosString(resultados.clues));
                // Every update through this method stores the fixed sync status 3, whatever the
                // row held before.
                parametersOleDb[3] = new OleDbParameter("@cveEstatusSync", 3);
                parametersOleDb[4] = new OleDbParameter("@cveNiño", resultados.cveNiño);

                // The result of the call is ignored; only the absence of an exception decides the
                // true that follows.
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }

        }

        /// <summary>
        /// Runs the same query against OBTIENE_DATOS_NIÑO as obtenerDatosNiño, with the same single
        /// parameter and the same result.
        /// </summary>
        internal DataTable obtenerDatosNiñoExistente(Niño niño)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_DATOS_NIÑO ");
                consulta.Append("WHERE cveNiño = @cveNiño");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }


        /// <summary>
        /// Inserts one DNiño row from the child's fields. It returns true unless an exception is
        /// thrown, and false after one. It does not add the school link; grabarRegistroEnR does
        /// that, and the school-scoped checks need both rows.
        /// </summary>
        internal bool grabarRegistroNiño(Niño niño)
        {
            try
            {
                Escuela esc = Escuela.getInstance();
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("INSERT INTO DNiño(cveNiño, nombre, aPaterno, aMaterno, cveEntidadNacimiento, fecNacimiento, ");
                consulta.Append("cveSexo, curp, cveAfiliacion, numAfiliacion, cveNivelEscolar, cveGradoEscolar, BConsentimiento, cveOperador, ");
                consulta.Append("cveEstatusSync, fecCaptura, fecActualizacion, cveGrupo) ");
                consulta.Append("values(@cveNiño, @nombre, @aPaterno, @aMaterno, @cveEntidadNacimiento, @fecNacimiento, ");
                consulta.Append("@cveSexo, @curp, @cveAfiliacion, @numAfiliacion, @cveNivelEscolar, @cveGradoEscolar, @BConsentimiento, @cveOperador, ");
                consulta.Append("@cveEstatusSync, @fecCaptura, @fecActualizacion, @cveGrupo)");
                // The 18 entries follow the column list in order, from cveNiño to cveGrupo.
                // Because OLE DB binds by position, adding a column means adding its placeholder
                // and its parameter at the same index. The dates here are bound as the child's own
                // values, while the update methods bind them as formatted text.
                parametersOleDb = new OleDbParameter[18];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@nombre", niño.nombre);
                parametersOleDb[2] = new OleDbParameter("@aPaterno", niño.aPaterno);
                parametersOleDb[3] = new OleDbParameter("@aMaterno", niño.aMaterno);
                parametersOleDb[4] = new OleDbParameter("@cveEntidadNacimiento", niño.cveEntidadNacimiento);
                parametersOleDb[5] = new OleDbParameter("@fecNacimiento", niño.fecNacimiento);
                parametersOleDb[6] = new OleDbParameter("@cveSexo", niño.cveSexo);
                parametersOleDb[7] = new OleDbParameter("@curp", niño.curp);
                parametersOleDb[8] = new OleDbParameter("@cveAfiliacion", niño.cveAfiliacion);
                parametersOleDb[9] = new OleDbParameter("@numAfiliacion", niño.numAfiliacion);
                parametersOleDb[10] = new OleDbParameter("@cveNivelEscolar", niño.cveNivelEscolar);
                parametersOleDb[11] = new OleDbParameter("@cveGradoEscolar", niño.cveGradoEscolar);
                parametersOleDb[12] = new OleDbParameter("@BConsentimiento", niño.BConsentimiento);
                parametersOleDb[13] = new OleDbParameter("@cveOperador", niño.cveOperador);
                parametersOleDb[14] = new OleDbParameter("@cveEstatusSync", niño.cveEstatusSync);
                parametersOleDb[15] = new OleDbParameter("@fecCaptura", niño.fecCaptura);
                parametersOleDb[16] = new OleDbParameter("@fecActualizacion", niño.fecActualizacion);
                parametersOleDb[17] = new OleDbParameter("@cveGrupo", niño.cveGrupo);

                // The row count returned by the call is not used; an exception is the only failure
                // this method reports.
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }



        /// <summary>
        /// Updates only the birth and health-background columns, cluesReferencia and
        /// fecActualizacion of the child's DNiño row. Identity, school and sync columns are left as
        /// they are. It returns true when no exception is thrown.
        /// </summary>
        internal bool actualizarAntecedentesNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DNiño ");
                consulta.Append("SET pesoNacer = @pesoNacer, tallaNacer = @tallaNacer, cvePeriodoLactancia = @cvePeriodoLactancia, ");
                consulta.Append("BusaLentes = @BusaLentes, cveOidoInfecciones = @cveOidoInfecciones, cveOidoPreguntas = @cveOidoPreguntas, ");
                consulta.Append("cveOidoDeformacion = @cveOidoDeformacion, cveOidoVolumen = @cveOidoVolumen, cluesReferencia = @cluesReferencia, fecActualizacion = @fecActualizacion ");
                consulta.Append("WHERE cveNiño = @cveNiño");
                parametersOleDb = new OleDbParameter[11];
                parametersOleDb[0] = new OleDbParameter("@pesoNacer", niño.pesoNacer);
                parametersOleDb[1] = new OleDbParameter("@tallaNacer", niño.tallaNacer);
                parametersOleDb[2] = new OleDbParameter("@cvePeriodoLactancia", niño.cvePeriodoLactancia);
                parametersOleDb[3] = new OleDbParameter("@BusaLentes", niño.BusaLentes);
                parametersOleDb[4] = new OleDbParameter("@cveOidoInfecciones", niño.cveOidoInfecciones);
                parametersOleDb[5] = new OleDbParameter("@cveOidoPreguntas", niño.cveOidoPreguntas);
                parametersOleDb[6] = new OleDbParameter("@cveOidoDeformacion", niño.cveOidoDeformacion);
                parametersOleDb[7] = new OleDbParameter("@cveOidoVolumen", niño.cveOidoVolumen);
                parametersOleDb[8] = new OleDbParameter("@cluesReferencia", niño.cluesReferencia);
                // The timestamp is bound as text in day/month/year order with a 24-hour time. For
                // example, 5 March 2015 at 14:07:09 becomes "05/03/2015 14:07:09" when the current
                // culture's date separator is "/".
                parametersOleDb[9] = new OleDbParameter("@fecActualizacion", niño.fecActualizacion.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[10] = new OleDbParameter("@cveNiño", niño.cveNino);


                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }


        /// <summary>
        /// Adds the RNiñoEscuela row that ties the child's key to the current school, reusing the
        /// child's sync status and capture date. The lookups existePaciente, existePaciente_,
        /// countNiñoHomonimos and obtieneDatosNiñoExistente only find a child once this row exists.
        /// </summary>
        internal bool grabarRegistroEnR(Niño niño)
        {
            try
            {
                Escuela esc = Escuela.getInstance();
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("INSERT INTO RNiñoEscuela(cveNiño, cveEscuela, cveEstatusSync, fecCaptura) ");
                consulta.Append("values(@cveNiño, @cveEscuela, @cveEstatusSync, @fecCaptura) ");
                parametersOleDb = new OleDbParameter[4];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                parametersOleDb[2] = new OleDbParameter("@cveEstatusSync", niño.cveEstatusSync);
                parametersOleDb[3] = new OleDbParameter("@fecCaptura", niño.fecCaptura);
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Rewrites the DNiño columns that grabarRegistroNiño sets, except cveNiño, which is the
        /// WHERE key, and cveOperador and fecCaptura, which are left unchanged. It returns true
        /// when no exception is thrown.
        /// </summary>
        internal bool actualizarRegistroNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DNiño ");
                consulta.Append("SET nombre = @nombre, aPaterno = @aPaterno, aMaterno = @aMaterno, fecNacimiento = @fecNacimiento, ");
                consulta.Append("cveSexo = @cveSexo, curp = @curp, cveNivelEscolar = @cveNivelEscolar, cveGradoEscolar = @cveGradoEscolar, cveEstatusSync = @cveEstatusSync, ");
                consulta.Append("cveAfiliacion = @cveAfiliacion, numAfiliacion = @numAfiliacion, BConsentimiento = @BConsentimiento, cveEntidadNacimiento = @cveEntidadNacimiento, ");
                consulta.Append("fecActualizacion = @fecActualizacion, cveGrupo = @cveGrupo ");
                consulta.Append("WHERE cveNiño = @cveNiño");
                parametersOleDb = new OleDbParameter[16];
                parametersOleDb[0] = new OleDbParameter("@nombre", niño.nombre);
                parametersOleDb[1] = new OleDbParameter("@aPaterno", niño.aPaterno);
                parametersOleDb[2] = new OleDbParameter("@aMaterno", niño.aMaterno);
                // In a custom format string the "/" is the current culture's date separator. Under
                // a culture that uses "/", a birth date of 5 March 2015 becomes "05/03/2015"; the
                // existence checks below format the date the same way when they match on it.
                parametersOleDb[3] = new OleDbParameter("@fecNacimiento", niño.fecNacimiento.ToString("dd/MM/yyyy"));
                parametersOleDb[4] = new OleDbParameter("@cveSexo", niño.cveSexo);
                parametersOleDb[5] = new OleDbParameter("@curp", niño.curp);
                parametersOleDb[6] = new OleDbParameter("@cveNivelEscolar", niño.cveNivelEscolar);
                parametersOleDb[7] = new OleDbParameter("@cveGradoEscolar", niño.cveGradoEscolar);
                parametersOleDb[8] = new OleDbParameter("@cveEstatusSync", niño.cveEstatusSync);
                parametersOleDb[9] = new OleDbParameter("@cveAfiliacion", niño.cveAfiliacion);
                parametersOleDb[10] = new OleDbParameter("@numAfiliacion", niño.numAfiliacion);
                parametersOleDb[11] = new OleDbParameter("@BConsentimiento", niño.BConsentimiento);
                parametersOleDb[12] = new OleDbParameter("@cveEntidadNacimiento", niño.cveEntidadNacimiento);
                parametersOleDb[13] = new OleDbParameter("@fecActualizacion", niño.fecActualizacion.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[14] = new OleDbParameter("@cveGrupo", niño.cveGrupo);
                parametersOleDb[15] = new OleDbParameter("@cveNiño", niño.cveNino);
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same query as the overload with no parameters, but the jurisdicción is the one passed in
        /// and is appended as text. The state still comes from the field esc.
        /// </summary>
        internal DataTable obtieneUnidadSaludReferencia(int selectedValue)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_UNIDADES_REFERENCIA where cveEntidad = ").Append(esc.cveEntidad)
                    .Append(" and cveJurisdiccion = ").Append(selectedValue);
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Makes a new CURPLib object on each call and returns CURPCompleta's result unchanged,
        /// passing the six strings in the same order this method receives them.
        /// </summary>
        internal string construyeCURP(string paterno, string materno, string nombre, string fecNacimiento, string sexo, string entidad)
        {
            string resultado = string.Empty;
            CURPLib.CURPLib objCURPLib = new CURPLib.CURPLib();
            resultado = objCURPLib.CURPCompleta(paterno, materno, nombre, fecNacimiento, sexo, entidad);
            return resultado;
        }

        /// <summary>
        /// Builds a key from the school key, nombre, aPaterno and birth date, so the same four
        /// values always give the same key. aMaterno is not part of it, and nothing is stored; the
        /// string is only returned.
        /// </summary>
        internal string generaIdPaciente(Niño niño)
        {
            Escuela esc = Escuela.getInstance();
            // The values are joined with no separator. The date enters through its default text
            // form, which follows the current culture, so the same child gives the same key only
            // under the same culture settings.
            string nombre = esc.cveEscuela + niño.nombre + niño.aPaterno + niño.fecNacimiento;
            HashAlgorithm hashSender = HashAlgorithm.Create("SHA-256");
            // UTF-8 turns the joined text into bytes, and SHA-256 then reduces them to a 32-byte
            // digest.
            byte[] bytes = Encoding.UTF8.GetBytes(nombre);
            Byte[] hashedBytes = hashSender.ComputeHash(bytes);
            // Base64 of 32 bytes is always 44 characters: 11 groups of three bytes, the last group
            // holding only two, so the text ends with one "=".
            string base64Hash = System.Convert.ToBase64String(hashedBytes);
            return base64Hash;
        }

        internal int existePaciente(Niño cveNino)
        {
            Escuela esc = Escuela.getInstance();
            datacon = new DataConexion();
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", Convert.ToString((object)cveNino));
            parametersOleDb[1] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
            sqlDT = datacon.EjecutaSPconParametros("select count(*) from RNiñoEscuela where cveNiño = @cveNiño and cveEscuela = @cveEscuela", parametersOleDb);
            // A count query always returns exactly one row, which is why Rows[0] is read here
            // without checking Rows.Count.
            int existe = Convert.ToInt32(sqlDT.Rows[0][0]);
            return existe;
        }

        /// <summary>
        /// Counts the children linked to the current school whose nombre, both surnames, birth date
        /// and birth state all match the child passed in. obtieneDatosNiñoExistente uses the same
        /// filter and returns the key instead of a count. Exceptions are not caught.
        /// </summary>
        internal int existePaciente_(Niño niño)
        {
            Escuela esc = Escuela.getInstance();
            datacon = new DataConexion();
            consulta = new StringBuilder();
            // The inner join means that a DNiño row with no RNiñoEscuela link for this school is
            // not counted.
            consulta.Append("select count(d.cveNiño) from DNiño d inner join RNiñoEscuela e on d.cveniño = e.cveniño ");
            consulta.Append("where e.cveEscuela = @cveEscuela ");
            consulta.Append("and d.nombre = @nombre ");
            consulta.Append("and d.apaterno = @aPaterno ");
            consulta.Append("and d.amaterno = @aMaterno ");
            consulta.Append("and d.fecNacimiento = @fecNacimiento ");
            consulta.Append("and d.cveEntidadNacimiento = @cveEntidadNacimiento ");
            parametersOleDb = new OleDbParameter[6];
            parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
            parametersOleDb[1] = new OleDbParameter("@nombre", niño.nombre);
            parametersOleDb[2] = new OleDbParameter("@aPaterno", niño.aPaterno);
            parametersOleDb[3] = new OleDbParameter("@aMaterno", niño.aMaterno);
            // The birth date is matched as day/month/year text, the same form the update methods
            // write.
            parametersOleDb[4] = new OleDbParameter("@fecNacimiento", niño.fecNacimiento.ToString("dd/MM/yyyy"));
            parametersOleDb[5] = new OleDbParameter("@cveEntidadNacimiento", niño.cveEntidadNacimiento);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            int existe = 0;
            // The Rows.Count check only matters if the data call returns an empty table; a normal
            // count query gives one row, and the value 0 covers both cases.
            if (sqlDT.Rows.Count > 0)
            {
                existe = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
            }
            return existe;
        }

        /// <summary>
        /// Same five-field match as existePaciente_, but over every child in DNiño with no school
        /// join. A child stored under another school, or not yet linked to any school, is still
        /// counted. Exceptions are not caught.
        /// </summary>
        internal int existePaciente_um(Niño niño)
        {
            Escuela esc = Escuela.getInstance();
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select count(d.cveNiño) from DNiño d  ");
            consulta.Append("where d.nombre = @nombre ");
            consulta.Append("and d.apaterno = @aPaterno ");
            consulta.Append("and d.amaterno = @aMaterno ");
            consulta.Append("and d.fecNacimiento = @fecNacimiento ");
            consulta.Append("and d.cveEntidadNacimiento = @cveEntidadNacimiento ");
            parametersOleDb = new OleDbParameter[5];
            parametersOleDb[0] = new OleDbParameter("@nombre", niño.nombre);
            parametersOleDb[1] = new OleDbParameter("@aPaterno", niño.aPaterno);
            parametersOleDb[2] = new OleDbParameter("@aMaterno", niño.aMaterno);
            parametersOleDb[3] = new OleDbParameter("@fecNacimiento", niño.fecNacimiento.ToString("dd/MM/yyyy"));
            parametersOleDb[4] = new OleDbParameter("@cveEntidadNacimiento", niño.cveEntidadNacimiento);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            int existe = 0;
            if (sqlDT.Rows.Count > 0)
            {
                existe = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
            }
            return existe;
        }

        /// <summary>
        /// Counts the children in the current school with the same nombre and aPaterno as the child
        /// passed in; aMaterno, birth date and birth state are ignored. The result can be compared
        /// with the rows from buscarNiñoHomonimo, which uses the same two names. Exceptions are not
        /// caught.
        /// </summary>
        internal int countNiñoHomonimos(Niño niño)
        {
            Escuela esc = Escuela.getInstance();
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select count(d.cveNiño) from DNiño d inner join RNiñoEscuela r on d.cveNiño = r.cveNiño ");
            consulta.Append("where r.cveEscuela = @cveEscuela ");
            consulta.Append("and d.nombre = @nombre ");
            consulta.Append("and d.apaterno = @aPaterno ");
            parametersOleDb = new OleDbParameter[3];
            parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
            parametersOleDb[1] = new OleDbParameter("@nombre", niño.nombre);
            parametersOleDb[2] = new OleDbParameter("@aPaterno", niño.aPaterno);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            int existe = 0;
            if (sqlDT.Rows.Count > 0)
            {
                existe = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
            }
            return existe;
        }

        /// <summary>
        /// Reads the child's cveEstatusSync from DNiño. It returns -1 when no row has that key, and
        /// otherwise the stored value.
        /// </summary>
        internal int verificarEstatusSincronizacion(Niño niño)
        {
            int estatus = -1;
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select cveEstatusSync from DNiño where cveNiño = @cveNiño ");
            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            if (sqlDT.Rows.Count > 0)
            {
                // Only the first row is read. A database null converts to an empty string, which
                // int.Parse rejects with an exception that this method does not catch.
                estatus = int.Parse(sqlDT.Rows[0][0].ToString());
            }
            return estatus;
        }

        /// <summary>
        /// Returns only the OBTIENE_GRADO_ESCOLAR rows with cveGradoEscolar of 3 or less. The limit
        /// is fixed in the SQL text.
        /// </summary>
        internal DataTable obtenerGradoEscolar(int v)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_GRADO_ESCOLAR where cveGradoEscolar <= 3 ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same filter as existePaciente_, scoped to the current school, but it returns the first
        /// matching cveNiño as text instead of a count. An empty string means no match. With
        /// several matches the row returned depends on the order the database gives, since there is
        /// no ORDER BY.
        /// </summary>
        internal string obtieneDatosNiñoExistente(Niño niño)
        {
            Escuela esc = Escuela.getInstance();
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select d.cveNiño from DNiño d inner join RNiñoEscuela e on d.cveniño = e.cveniño ");
            consulta.Append("where e.cveEscuela = @cveEscuela ");
            consulta.Append("and d.nombre = @nombre ");
            consulta.Append("and d.apaterno = @aPaterno ");
            consulta.Append("and d.amaterno = @aMaterno ");
            consulta.Append("and d.fecNacimiento = @fecNacimiento ");
            consulta.Append("and d.cveEntidadNacimiento = @cveEntidadNacimiento ");
            parametersOleDb = new OleDbParameter[6];
            parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
            parametersOleDb[1] = new OleDbParameter("@nombre", niño.nombre);
            parametersOleDb[2] = new OleDbParameter("@aPaterno", niño.aPaterno);
            parametersOleDb[3] = new OleDbParameter("@aMaterno", niño.aMaterno);
            parametersOleDb[4] = new OleDbParameter("@fecNacimiento", niño.fecNacimiento.ToString("dd/MM/yyyy"));
            parametersOleDb[5] = new OleDbParameter("@cveEntidadNacimiento", niño.cveEntidadNacimiento);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            string cveNino = string.Empty;
            if (sqlDT.Rows.Count > 0)
            {
                // Takes the first column of the first row, which is d.cveNiño because that is the
                // only column selected.
                cveNino = sqlDT.Rows[0][0].ToString();
            }
            return cveNino;
        }

        /// <summary>
        /// Same five-field match as existePaciente_um, across every child in DNiño: the key of the
        /// first match, or an empty string when none match.
        /// </summary>
        internal string obtieneDatosNiñoExistente_um(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select d.cveNiño from DNiño d ");
            consulta.Append("where d.nombre = @nombre ");
            consulta.Append("and d.apaterno = @aPaterno ");
            consulta.Append("and d.amaterno = @aMaterno ");
            consulta.Append("and d.fecNacimiento = @fecNacimiento ");
            consulta.Append("and d.cveEntidadNacimiento = @cveEntidadNacimiento ");
            parametersOleDb = new OleDbParameter[5];
            parametersOleDb[0] = new OleDbParameter("@nombre", niño.nombre);
            parametersOleDb[1] = new OleDbParameter("@aPaterno", niño.aPaterno);
            parametersOleDb[2] = new OleDbParameter("@aMaterno", niño.aMaterno);
            parametersOleDb[3] = new OleDbParameter("@fecNacimiento", niño.fecNacimiento.ToString("dd/MM/yyyy"));
            parametersOleDb[4] = new OleDbParameter("@cveEntidadNacimiento", niño.cveEntidadNacimiento);
            // There is no try block here, so a failure in the query reaches the caller, like the
            // other checks near the end of this class.
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            string cveNino = string.Empty;
            if (sqlDT.Rows.Count > 0)
            {
                // With several matching children the key returned is whichever row comes first,
                // since the query has no ORDER BY.
                cveNino = sqlDT.Rows[0][0].ToString();
            }
            return cveNino;
        }
    }
}
