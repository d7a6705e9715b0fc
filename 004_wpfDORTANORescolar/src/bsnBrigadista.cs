/*
 * Reads and writes brigade-member data with OLE DB SQL text. It covers the person catalog in
 * DBrigadista, role rows in DBrigadista_Roles, brigade–school–person links in
 * RBrigadasPersonasEscuela with their history copies in HBrigadasPersonasEscuela, and several
 * lookup views. Every method rebuilds the consulta text, creates a new DataConexion, binds
 * OleDbParameter values and runs the statement through EjecutaSPconParametros or
 * EjecutaSPConsulta, leaving the result in sqlDT. Many methods take their school or brigade key
 * from the esc and b objects captured at construction, so those objects must hold the intended
 * keys before the call. Most methods catch every exception and signal failure only through null,
 * false, -1 or nothing at all, while the count and lookup methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace wpf_DORTANOR_escolar
{
    class bsnBrigadista : bsn
    {
        /// <summary>
        /// SQL text buffer that every method replaces before use, together with datacon,
        /// parametersOleDb and sqlDT. A call therefore overwrites the previous call's state, so one
        /// instance should serve one caller at a time.
        /// </summary>
        private StringBuilder consulta;
        /// <summary>
        /// School object captured when this instance is built. Many methods read its cveEscuela at
        /// call time, so the caller must set that key before calling them.
        /// </summary>
        wpf_DORTANOR_escolar.App_Code.Entidades.Escuela esc = App_Code.Entidades.Escuela.getInstance();
        /// <summary>
        /// Brigade object captured when this instance is built. Its cveBrigada and tipoMovimiento
        /// are read at call time by eliminarBrigadistaPorEscuela, verificarEstatusSincronizacion,
        /// generarHistorico and buscarBrigadistaParaSeleccion. Methods that declare their own
        /// parameter named b use that parameter instead.
        /// </summary>
        wpf_DORTANOR_escolar.App_Code.Entidades.Brigada b = App_Code.Entidades.Brigada.getInstance();

        /// <summary>
        /// Returns every DBrigadista row whose cveEscuela matches the school passed in, which here
        /// hides the esc field. Any failure returns null, so callers must check for null before
        /// reading rows.
        /// </summary>
        internal DataTable obtenerListadoBrigadistasxEscuela(wpf_DORTANOR_escolar.App_Code.Entidades.Escuela esc)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT * FROM DBrigadista ");
                consulta.Append("WHERE cveEscuela = @cveEscuela ");
                // OLE DB binds parameters by position, not by name, so the array order must follow
                // the order of the @ placeholders in the SQL text. The same rule holds for every
                // parameter array in this class.
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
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
        /// Picks one of two queries on the same view. An empty or null cveBrigada lists all rows
        /// with seleccionado 0 or 1, sorted by surnames and name, and ignores cveEscuela. Otherwise
        /// the rows are narrowed to that brigade and school.
        /// </summary>
        internal DataTable obtieneBrigadistas_para_editar_por_escuela(string cveBrigada, string cveEscuela)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                if (String.IsNullOrEmpty(cveBrigada))
                {
                    consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_PARA_EDITAR_POR_ESCUELA WHERE seleccionado in (0,1) ");
                    consulta.Append("order by aPaterno, aMaterno, nombre");
                    // This branch has no placeholders, so it uses the parameterless
                    // EjecutaSPConsulta.
                    sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
                }
                else
                {
                    consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_PARA_EDITAR_POR_ESCUELA WHERE seleccionado in (0,1) ");
                    consulta.Append("AND cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
                    // Descending order puts rows with seleccionado 1 ahead of those with 0, so
                    // already selected members come first.
                    consulta.Append("order by seleccionado desc ");
                    parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                    parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveBrigada", cveBrigada);
                    parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", cveEscuela);
                    sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                }
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists the rows of the active-for-removal view for one brigade and school. Both keys come
        /// from the arguments, and any failure returns null.
        /// </summary>
        internal DataTable buscarBrigadistaActivosParaBaja(string cveBrigada, string cveEscuela)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_ACTIVOS_PARA_BAJA ");
                consulta.Append("WHERE cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveBrigada", cveBrigada);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", cveEscuela);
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
        /// Lists the brigades of a school, optionally filtered by name. The parameter list grows
        /// with the SQL so that positions stay aligned: one parameter without a name filter, two
        /// with one.
        /// </summary>
        internal DataTable obtenerListadoBrigadaxEscuela(wpf_DORTANOR_escolar.App_Code.Entidades.Escuela esc, String nombre_brigada)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT * FROM OBTIENE_BRIGADAS_POR_ESCUELA ");
                consulta.Append("WHERE cveEscuela = @cveEscuela");
                List<System.Data.OleDb.OleDbParameter> parametros = new List<System.Data.OleDb.OleDbParameter>();
                parametros.Add(new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela));
                if (!String.IsNullOrEmpty(nombre_brigada))
                {
                    consulta.Append(" AND nombre_brigada Like @nombre_brigada");
                    // The percent signs turn the match into a substring search in the ANSI LIKE
                    // syntax that OLE DB uses. For example, "roja" matches any brigade name
                    // containing "roja".
                    parametros.Add(new System.Data.OleDb.OleDbParameter("@nombre_brigada", "%" + nombre_brigada + "%"));
                }
                // The array always has at least the school parameter, so the query is never sent
                // with a placeholder left unbound.
                parametersOleDb = parametros.ToArray();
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
        /// Runs the removal-reason lookup view with no parameters. On failure the exception is
        /// swallowed and the method returns whatever sqlDT last held on this instance.
        /// </summary>
        internal DataTable obtenerTiposMotivoBaja()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_MOTIVO_BAJA ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex) { ex.Message.ToString(); }
            return sqlDT;
        }

        /// <summary>
        /// Runs the role lookup view with no parameters. Like obtenerTiposMotivoBaja, a failure
        /// returns whatever sqlDT last held.
        /// </summary>
        internal DataTable obtenerTiposRol()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_ROL ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex) { ex.Message.ToString(); }
            return sqlDT;
        }

        /// <summary>
        /// Reports whether the given folio matches a DBrigadista cveOperador row whose BAprendeOrg
        /// is 0. For example, a count of 2 gives true and a count of 0 gives false. There is no try
        /// block, so database or parse errors reach the caller.
        /// </summary>
        internal Boolean folioPendientePorValidar(string folio)
        {
            datacon = new DataConexion();
            parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", folio);
            sqlDT = datacon.EjecutaSPconParametros("select count(cveOperador) from DBrigadista where cveOperador = @cveOperador and BAprendeOrg = 0", parametersOleDb);
            // COUNT always yields exactly one row, so Rows[0][0] is safe to read here whenever the
            // query itself succeeds.
            int numeroRegistros = int.Parse(sqlDT.Rows[0][0].ToString());
            if (numeroRegistros > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The brigade key comes from the Brigada argument, which hides the field b, while the
        /// school key comes from the esc field. A caller can therefore pair a chosen brigade with
        /// the currently set school.
        /// </summary>
        internal DataTable obtieneBrigadistas_por_brigada_escuela(wpf_DORTANOR_escolar.App_Code.Entidades.Brigada b)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_POR_BRIGADA_ESCUELA ");
                consulta.Append("WHERE cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveBrigada", b.cveBrigada);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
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
        /// Ignores the filter argument and returns the same unfiltered, name-sorted list as the
        /// empty-brigade branch of obtieneBrigadistas_para_editar_por_escuela. Any failure returns
        /// null.
        /// </summary>
        internal DataTable buscarBrigadista(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista brigadista)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_PARA_EDITAR_POR_ESCUELA WHERE seleccionado in (0,1) order by aPaterno, aMaterno, nombre");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Lists the rows of the role-assignment view for the given brigade and school keys, or
        /// null on any failure.
        /// </summary>
        internal DataTable buscarBrigadistaParaAsignarRol(string cveBrigada, string cveEscuela)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_PARA_ASIGNACION_ROL ");
                consulta.Append("WHERE cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveBrigada", cveBrigada);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", cveEscuela);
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
        /// Returns the person's role key. The iif maps a NULL cveRol to -1. When no row exists,
        /// Rows[0] throws and the catch also yields -1, so -1 covers a null role, a missing row and
        /// any error alike.
        /// </summary>
        internal int obtenerRolBrigadista(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista b)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT iif(cveRol is null, -1, cveRol) as cveRol FROM DBrigadista_Roles ");
                consulta.Append("WHERE cveOperador = @cveOperador ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", b.cveOperador);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return int.Parse(sqlDT.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Reports whether a role row exists for the person's cveOperador. No exception is caught
        /// here.
        /// </summary>
        internal Boolean existeBrigadistaEnRol(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista br)
        {
            datacon = new DataConexion();
            parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", br.cveOperador);
            sqlDT = datacon.EjecutaSPconParametros("select count(cveOperador) from DBrigadista_Roles where cveOperador = @cveOperador", parametersOleDb);
            int numeroRegistros = int.Parse(sqlDT.Rows[0][0].ToString());
            if (numeroRegistros > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites the role row for one operator. It stores the new role and a fixed note, sets
        /// cveMotivoBaja to -1 and sets Bhabilitado to 1. It returns true whenever the statement
        /// runs, even if no row matched, because the affected-row count is never checked.
        /// </summary>
        internal Boolean actualizarRolBrigadista(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista b, int rol)
        {
            try
            {
                // Nullable ints so the values go into OleDbParameter as boxed integers. The 1 is
                // written to Bhabilitado and the -1 to cveMotivoBaja.
                int? cveEstatusSync1 = 1;
                int? noEntero1 = -1;
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DBrigadista_Roles ");
                consulta.Append("SET cveRol = @cveRol, observaciones = @observaciones, fecActualizacion = @fecActualizacion, cveMotivoBaja = @cveMotivoBaja, Bhabilitado = @Bhabilitado ");
                consulta.Append("WHERE cveOperador = @cveOperador");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[6];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveRol", rol);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@observaciones", "cambio de rol");
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@fecActualizacion", b.fecActualizacion);
                parametersOleDb[3] = new System.Data.OleDb.OleDbParameter("@cveMotivoBaja", noEntero1);
                parametersOleDb[4] = new System.Data.OleDb.OleDbParameter("@Bhabilitado", cveEstatusSync1);
                parametersOleDb[5] = new System.Data.OleDb.OleDbParameter("@cveOperador", b.cveOperador);
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Marks the operator's role row as disabled. It sets cveMotivoBaja to 5, Bhabilitado to 0
        /// and a fixed note, and stamps fecActualizacion from the argument. It returns true
        /// whenever no exception occurs, matched row or not.
        /// </summary>
        internal Boolean bajaBrigadistaRolCapturista(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista b){
            try
            {
                int? cveMotivoBaja = 5;
                int? bHabilitado = 0;
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DBrigadista_Roles ");
                consulta.Append("SET cveMotivoBaja = @cveMotivoBaja, observaciones = @observaciones, Bhabilitado = @Bhabilitado, fecActualizacion = @fecActualizacion ");
                consulta.Append("WHERE cveOperador = @cveOperador");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[5];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveMotivoBaja", cveMotivoBaja);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@observaciones", "baja de operador por cambio a perfil brigadista");
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@Bhabilitado", bHabilitado);
                parametersOleDb[3] = new System.Data.OleDb.OleDbParameter("@fecActualizacion", b.fecActualizacion);
                parametersOleDb[4] = new System.Data.OleDb.OleDbParameter("@cveOperador", b.cveOperador);
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Reports whether the catalog DBrigadista already has this cveOperador. Errors propagate
        /// to the caller.
        /// </summary>
        internal Boolean existeBrigadista(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista br)
        {
            datacon = new DataConexion();
            parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", br.cveOperador);
            sqlDT = datacon.EjecutaSPconParametros("select count(cveOperador) from DBrigadista where cveOperador = @cveOperador", parametersOleDb);
            int numeroRegistros = int.Parse(sqlDT.Rows[0][0].ToString());
            if (numeroRegistros > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports whether the person is linked to any brigade in the school held by the esc field,
        /// whichever brigade that is.
        /// </summary>
        internal Boolean existeBrigadistaEnBrigada(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista br)
        {
            datacon = new DataConexion();
            parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", br.cveOperador);
            parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
            sqlDT = datacon.EjecutaSPconParametros("select count(cveOperador) from RBrigadasPersonasEscuela where cveOperador = @cveOperador and cveEscuela = @cveEscuela", parametersOleDb);
            int numeroRegistros = int.Parse(sqlDT.Rows[0][0].ToString());
            if (numeroRegistros > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Updates only email and fecActualizacion for the operator's DBrigadista row. It returns
        /// false only when an exception is thrown.
        /// </summary>
        internal Boolean actualizarCorreoElectronicoBrigadista(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista b)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DBrigadista ");
                consulta.Append("SET email = @email, fecActualizacion = @fecActualizacion ");
                consulta.Append("WHERE cveOperador = @cveOperador");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[3];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@email", b.email);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@fecActualizacion", b.fecActualizacion);
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@cveOperador", b.cveOperador);
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the cveBrigada of the first link row for this operator in the current esc
        /// school. It returns an empty string when there is none, and errors propagate.
        /// </summary>
        internal String obtieneNombreBrigadaxFolio(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista br)
        {
            String nombre_brigada = String.Empty;
            datacon = new DataConexion();
            parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", br.cveOperador);
            parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
            sqlDT = datacon.EjecutaSPconParametros("select cveBrigada from RBrigadasPersonasEscuela where cveOperador = @cveOperador and cveEscuela = @cveEscuela", parametersOleDb);
            if (sqlDT.Rows.Count > 0)
            {
                nombre_brigada = sqlDT.Rows[0]["cveBrigada"].ToString();
            }
            return nombre_brigada;
        }

        /// <summary>
        /// Adds one person to the DBrigadista catalog with all fourteen columns in placeholder
        /// order. It returns false on any exception, including a duplicate key if the table
        /// enforces one.
        /// </summary>
        internal Boolean insertarBrigadistaCatalogo(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista br)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("INSERT INTO DBrigadista (cveOperador, nombre, aPaterno, aMaterno, fecNacimiento, cveSexo, email, cveEstatusSync, fecCaptura, fecActualizacion, cveEntidadNacimiento, cveProfesion, Bpasante, BAprendeOrg) ");
                consulta.Append("VALUES (@cveOperador, @nombre, @aPaterno, @aMaterno, @fecNacimiento, @cveSexo, @email, @cveEstatusSync, @fecCaptura, @fecActualizacion, @cveEntidadNacimiento, @cveProfesion, @Bpasante, @BAprendeOrg) ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[14];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveOperador", br.cveOperador);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@nombre", br.nombre);
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@aPaterno", br.aPaterno);
                parametersOleDb[3] = new System.Data.OleDb.OleDbParameter("@aMaterno", br.aMaterno);
                // An unset DateTime, whose value is default(DateTime), is stored as NULL instead
                // of as that minimum date. Any other birth date is stored as given.
                parametersOleDb[4] = new System.Data.OleDb.OleDbParameter("@fecNacimiento", br.fecNacimiento == default(DateTime) ? DBNull.Value : (object)br.fecNacimiento);
                parametersOleDb[5] = new System.Data.OleDb.OleDbParameter("@cveSexo", br.cveSexo);
                parametersOleDb[6] = new System.Data.OleDb.OleDbParameter("@email", br.email);
                parametersOleDb[7] = new System.Data.OleDb.OleDbParameter("@cveEstatusSync", br.cveEstatusSync);
                parametersOleDb[8] = new System.Data.OleDb.OleDbParameter("@fecCaptura", br.fecCaptura);
                parametersOleDb[9] = new System.Data.OleDb.OleDbParameter("@fecActualizacion", br.fecActualizacion);
                parametersOleDb[10] = new System.Data.OleDb.OleDbParameter("@cveEntidadNacimiento", br.cveEntidadNacimiento);
                parametersOleDb[11] = new System.Data.OleDb.OleDbParameter("@cveProfesion", br.cveProfesion);
                parametersOleDb[12] = new System.Data.OleDb.OleDbParameter("@Bpasante", br.Bpasante);
                parametersOleDb[13] = new System.Data.OleDb.OleDbParameter("@BAprendeOrg", br.BAprendeOrg);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes every link row for the brigade in field b and the school in field esc. Run
        /// generarHistorico first with the same keys if those rows must be kept, because it copies
        /// exactly the rows this deletes.
        /// </summary>
        internal Boolean eliminarBrigadistaPorEscuela()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("DELETE FROM RBrigadasPersonasEscuela ");
                consulta.Append("WHERE cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveBrigada", b.cveBrigada);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Links one list-box person to a brigade in a school. The brigade's desc_brigada is stored
        /// as nombre_brigada, and the sync status and capture and update dates are copied from the
        /// brigade, not from the person. It returns nothing, and failures are swallowed.
        /// </summary>
        internal void insertarBrigadista(wpf_DORTANOR_escolar.App_Code.Entidades.Escuela e, wpf_DORTANOR_escolar.App_Code.Entidades.Brigada b, wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista_List_Box l)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("INSERT INTO RBrigadasPersonasEscuela (cveEscuela, cveBrigada, cveOperador, nombre_brigada, cveEstatusSync, fecCaptura, fecActualizacion ) ");
                consulta.Append("VALUES(@cveEscuela, @cveBrigada, @cveOperador, @nombre_brigada, @cveEstatusSync, @fecCaptura, @fecActualizacion ) ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[7];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", e.cveEscuela);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveBrigada", b.cveBrigada);
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@cveOperador", l.cveOperador);
                parametersOleDb[3] = new System.Data.OleDb.OleDbParameter("@nombre_brigada", b.desc_brigada);
                parametersOleDb[4] = new System.Data.OleDb.OleDbParameter("@cveEstatusSync", b.cveEstatusSync);
                parametersOleDb[5] = new System.Data.OleDb.OleDbParameter("@fecCaptura", b.fecCaptura);
                parametersOleDb[6] = new System.Data.OleDb.OleDbParameter("@fecActualizacion", b.fecActualizacion);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }

        /// <summary>
        /// Returns the latest fecSincronizacion among the link rows of the current brigade and
        /// school, converted to a string. MAX always returns one row. When no row matches or none
        /// has a date, the value is DBNull and its ToString gives an empty string.
        /// </summary>
        internal String verificarEstatusSincronizacion()
        {

            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("SELECT max(fecSincronizacion) as maxFechaSincronizacion FROM RBrigadasPersonasEscuela WHERE cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
            parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveBrigada", b.cveBrigada);
            parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            String fecSinc = String.Empty;
            if (sqlDT.Rows.Count > 0)
            {
                fecSinc = sqlDT.Rows[0][0].ToString();
            }
            return fecSinc;
        }

        /// <summary>
        /// Copies the current brigade's link rows for the current school into
        /// HBrigadasPersonasEscuela, adding the insertion time as one extra value shared by every
        /// copied row. It returns true unless an exception occurs.
        /// </summary>
        internal Boolean generarHistorico()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("INSERT INTO HBrigadasPersonasEscuela (cveEscuela, cveBrigada, cveOperador, nombre_brigada, cveEstatusSync, fecCaptura, fecActualizacion, fecSincronizacion, fechaInsertoHistorico) ");
                consulta.Append("SELECT cveEscuela, cveBrigada, cveOperador, nombre_brigada, cveEstatusSync, fecCaptura, fecActualizacion, fecSincronizacion, @fechaInsertoHistorico ");
                consulta.Append("FROM RBrigadasPersonasEscuela ");
                consulta.Append("WHERE cveBrigada = @cveBrigada and cveEscuela = @cveEscuela ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[3];
                // The time is sent as text in day/month/year order. In a .NET custom format the /
                // and : are replaced by the current culture's date and time separators.
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@fechaInsertoHistorico", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveBrigada", b.cveBrigada);
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Counts the distinct brigades linked to the school in the esc field and adds one to get
        /// the next sequence number. For example, three grouped cveBrigada rows give 4, and a null
        /// result table gives 1. The query uses esc.cveEscuela, not the string argument.
        /// </summary>
        internal int obtieneConsecutivoBrigadaPorEscuela(string cveEscuela)
        {

            datacon = new DataConexion();
            parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
            sqlDT = datacon.EjecutaSPconParametros("select cveBrigada from RBrigadasPersonasEscuela where cveEscuela = @cveEscuela GROUP BY cveBrigada", parametersOleDb);
            int numeroRegistros = sqlDT == null ? 1 : (sqlDT.Rows.Count + 1);
            return numeroRegistros;
        }

        /// <summary>
        /// Builds a filtered people search. When field b has tipoMovimiento 2 it reads the plain
        /// selection view. Otherwise it reads the insert view and excludes people already tied to
        /// the current school.
        /// </summary>
        internal DataTable buscarBrigadistaParaSeleccion(wpf_DORTANOR_escolar.App_Code.Entidades.Brigadista brigadista)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                List<System.Data.OleDb.OleDbParameter> parametros = new List<System.Data.OleDb.OleDbParameter>();
                if (b.tipoMovimiento == 2)
                {
                    // WHERE 1 = 1 lets each optional filter be appended uniformly as " AND ...".
                    consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_PARA_SELECCION WHERE 1 = 1 ");
                }
                else
                {
                    // The explicit IS NULL test keeps people with no school. A NULL cveEscuela
                    // inside NOT IN evaluates to unknown and would otherwise drop those rows.
                    consulta.Append("SELECT * FROM OBTIENE_BRIGADISTAS_PARA_SELECCION_INSERTAR WHERE 1 = 1 AND (cveEscuela not in (@cveEscuela) OR cveEscuela IS NULL) ");
                    parametros.Add(new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela));
                }
                // Each filter adds its placeholder and its parameter together, keeping the
                // positional order. For example, a cveOperador with an empty email adds only the
                // cveOperador filter.
                if(!String.IsNullOrEmpty(brigadista.cveOperador)){
                    consulta.Append(" AND cveOperador = @cveOperador");
                    parametros.Add(new System.Data.OleDb.OleDbParameter("@cveOperador", brigadista.cveOperador));
                }
                if (!String.IsNullOrEmpty(brigadista.email))
                {
                    consulta.Append(" AND email = @email");
                    parametros.Add(new System.Data.OleDb.OleDbParameter("@email", brigadista.email));
                }
                consulta.Append(" order by aPaterno, aMaterno, nombre");

                parametersOleDb = parametros.ToArray();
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
        /// Maps an external state code stored in cveAprendo to its cveEntidad. It returns -1 when
        /// the column is NULL, when no row matches (Rows[0] throws and is caught) or when any other
        /// error occurs.
        /// </summary>
        internal int obtenerEntidad(String stateID)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT iif(cveEntidad is null, -1, cveEntidad) FROM CEntidad ");
                consulta.Append("WHERE cveAprendo = @cveAprendo ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveAprendo", stateID);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return int.Parse(sqlDT.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return -1;
            }
        }
    }
}
