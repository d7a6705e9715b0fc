/*
 * Reads and writes guardian records in DTutor, plus the guardian-related columns of the child's
 * DNiño row. Most values come from a Niño and the Tutor it carries in objTutor. Each method
 * creates a new DataConexion, builds its SQL text and passes it with an OleDbParameter array to
 * EjecutaSPconParametros. The write methods return true when that call raises no exception and
 * turn any exception into false. generaIdTutor derives a guardian key by hashing the school key
 * with the guardian's names and age. grabarTutor inserts the guardian row, and
 * actualizarTutorEnDNiño stores the key in the child's row.
 */
using System;
using System.Windows.Controls;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Data;
using System.Data.OleDb;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    class bsnTutor : bsn
    {
        /// <summary>
        /// Replaced by a new builder in every method before use, so no query text carries over
        /// between calls.
        /// </summary>
        StringBuilder consulta;

        public bsnTutor()
        {

        }

        /// <summary>
        /// Returns the guardian's cveEstatusSync as an int: 0 when no DTutor row has this key, 1
        /// when the column is empty or null, and otherwise the stored number. For example, a stored
        /// 2 gives 2 and a missing row gives 0. There is no try/catch here, so a database error or
        /// a non-numeric value reaches the caller.
        /// </summary>
        internal int obtenerEstatusSincronizacionTutor(string cveTutor)
        {
            datacon = new DataConexion();

            consulta = new StringBuilder();
            consulta.Append("select cveEstatusSync from DTutor where cveTutor = @cveTutor ");
            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveTutor", cveTutor);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            int estatus = 0;
            if (sqlDT.Rows.Count > 0)
            {
                // A null column converts to an empty string, which is why it lands in the 1 branch
                // instead of reaching Convert.ToInt32.
                estatus = string.IsNullOrEmpty(sqlDT.Rows[0][0].ToString()) ? 1 : Convert.ToInt32(sqlDT.Rows[0][0].ToString());
            }
            return estatus;
        }

        /// <summary>
        /// Verifica el estatus de sincronización del tutor
        /// </summary>
        /// <param name="niño"></param>
        /// <returns></returns>
        internal string verificarEstatusSincronizacion(Entidades.Niño niño)
        {
            datacon = new DataConexion();

            consulta = new StringBuilder();
            consulta.Append("select fecSincronizacion from DTUtor where cveTutor = @cveTutor ");
            parametersOleDb = new OleDbParameter[1];
            // The key is read from the Tutor attached to the child, so objTutor must be set before
            // this call.
            parametersOleDb[0] = new OleDbParameter("@cveTutor", niño.objTutor.cveTutor);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            // An empty result can mean either that no row was found or that fecSincronizacion is
            // null; the return value does not distinguish the two.
            string estatus = string.Empty;
            if (sqlDT.Rows.Count > 0)
            {
                estatus = sqlDT.Rows[0][0].ToString();
            }
            return estatus;
        }


        /// <summary>
        /// Actualiza los datos del tutor
        /// </summary>
        /// <param name="niño"></param>
        /// <returns></returns>
        internal bool actualizarTutor(Entidades.Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DTutor ");
                consulta.Append("SET nombre = @nombre, aPaterno = @aPaterno, aMaterno = @aMaterno, cveEntidadNacimiento = @cveEntidadNacimiento, fecNacimiento = @fecNacimiento, ");
                consulta.Append("cveSexo = @cveSexo, curp = @curp, cveParentesco = @cveParentesco, direccion = @direccion, telefonoCasa = @telefonoCasa, telefonoCelular = @telefonoCelular, email = @email, ");
                consulta.Append("cveEstatusSync = @cveEstatusSync, fecActualizacion = @fecActualizacion ");
                consulta.Append("WHERE cveTutor = @cveTutor ");

                // The parameters follow the SET order and end with @cveTutor for the WHERE clause.
                // OleDb binds them by position, so a new column needs its parameter inserted at
                // the matching place, before the key.
                parametersOleDb = new OleDbParameter[15];
                parametersOleDb[0] = new OleDbParameter("@nombre", niño.objTutor.nombre);
                parametersOleDb[1] = new OleDbParameter("@aPaterno", niño.objTutor.aPaterno);
                parametersOleDb[2] = new OleDbParameter("@aMaterno", niño.objTutor.aMaterno);
                parametersOleDb[3] = new OleDbParameter("@cveEntidadNacimiento", niño.objTutor.cveEntidadNacimiento);
                parametersOleDb[4] = new OleDbParameter("@fecNacimiento", niño.objTutor.fecNacimiento);
                parametersOleDb[5] = new OleDbParameter("@cveSexo", niño.objTutor.cveSexo);
                parametersOleDb[6] = new OleDbParameter("@curp", niño.objTutor.curp);
                parametersOleDb[7] = new OleDbParameter("@cveParentesco", niño.objTutor.cveParentesco);
                parametersOleDb[8] = new OleDbParameter("@direccion", niño.objTutor.direccion);
                parametersOleDb[9] = new OleDbParameter("@telefonoCasa", niño.objTutor.telefonoCasa);
                parametersOleDb[10] = new OleDbParameter("@telefonoCelular", niño.objTutor.telefonoCelular);
                parametersOleDb[11] = new OleDbParameter("@email", niño.objTutor.email);
                parametersOleDb[12] = new OleDbParameter("@cveEstatusSync", niño.objTutor.cveEstatusSync);
                parametersOleDb[13] = new OleDbParameter("@fecActualizacion", niño.objTutor.fecActualizacion);
                parametersOleDb[14] = new OleDbParameter("@cveTutor", niño.objTutor.cveTutor);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                // True only shows that no exception was raised; the number of rows changed is not
                // checked, so an unknown cveTutor still returns true.
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Función para actualizar los antecedentes de los padres
        /// </summary>
        /// <param name="niño"></param>
        /// <returns></returns>
        internal bool actualizarAntecedentesPadres(Entidades.Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                // Writes to the child's DNiño row, not to DTutor: the parents' DM fields and the
                // mother's weight during pregnancy, keyed by cveNino.
                consulta.Append("UPDATE DNiño ");
                consulta.Append("SET cveDMmadre = @cveDMmadre, pesoMadreEmbarazo = @pesoMadreEmbarazo, cveDMpadre = @cveDMpadre ");
                consulta.Append("WHERE cveNiño = @cveNiño ");

                parametersOleDb = new OleDbParameter[4];
                parametersOleDb[0] = new OleDbParameter("@cveDMmadre", niño.cveDMmadre);
                parametersOleDb[1] = new OleDbParameter("@pesoMadreEmbarazo", niño.pesoMadreEmbarazo);
                parametersOleDb[2] = new OleDbParameter("@cveDMpadre", niño.cveDMpadre);
                parametersOleDb[3] = new OleDbParameter("@cveNiño", niño.cveNino);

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
        /// Función para obtenes los datos del tutor de un niño
        /// </summary>
        /// <param name="niño"></param>
        /// <returns></returns>
        internal DataTable obtenerDatosTutor(Entidades.Niño niño)
        {
            try
            {
                datacon = new DataConexion();

                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_DATOS_TUTOR WHERE cveNiño = @cveNiño");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                // If this query throws, the catch falls through and the method returns whatever
                // sqlDT held before, which may be a table from an earlier call on this object.
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Función para grabar los datos del tutor
        /// </summary>
        /// <param name="niño"></param>
        /// <returns></returns>
        internal bool grabarTutor(Entidades.Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("INSERT INTO DTutor(cveTutor, nombre, aPaterno, aMaterno, cveEntidadNacimiento, fecNacimiento, ");
                consulta.Append("cveSexo, curp, cveParentesco, direccion, telefonoCasa, telefonoCelular, email, cveOperador, ");
                consulta.Append("cveEstatusSync, fecCaptura, fecActualizacion) ");
                consulta.Append("values(@cveTutor, @nombre, @aPaterno, @aMaterno, @cveEntidadNacimiento, @fecNacimiento, ");
                consulta.Append("@cveSexo, @curp, @cveParentesco, @direccion, @telefonoCasa, @telefonoCelular, @email, @cveOperador, ");
                consulta.Append("@cveEstatusSync, @fecCaptura, @fecActualizacion) ");

                // The seventeen parameters are in the same order as the column list and the VALUES
                // placeholders. The key is taken as it stands in objTutor.cveTutor, so it must be
                // set before the insert.
                parametersOleDb = new OleDbParameter[17];
                parametersOleDb[0] = new OleDbParameter("@cveTutor", niño.objTutor.cveTutor);
                parametersOleDb[1] = new OleDbParameter("@nombre", niño.objTutor.nombre);
                parametersOleDb[2] = new OleDbParameter("@aPaterno", niño.objTutor.aPaterno);
                parametersOleDb[3] = new OleDbParameter("@aMaterno", niño.objTutor.aMaterno);
                parametersOleDb[4] = new OleDbParameter("@cveEntidadNacimiento", niño.objTutor.cveEntidadNacimiento);
                parametersOleDb[5] = new OleDbParameter("@fecNacimiento", niño.objTutor.fecNacimiento);
                parametersOleDb[6] = new OleDbParameter("@cveSexo", niño.objTutor.cveSexo);
                parametersOleDb[7] = new OleDbParameter("@curp", niño.objTutor.curp);
                parametersOleDb[8] = new OleDbParameter("@cveParentesco", niño.objTutor.cveParentesco);
                parametersOleDb[9] = new OleDbParameter("@direccion", niño.objTutor.direccion);
                parametersOleDb[10] = new OleDbParameter("@telefonoCasa", niño.objTutor.telefonoCasa);
                parametersOleDb[11] = new OleDbParameter("@telefonoCelular", niño.objTutor.telefonoCelular);
                parametersOleDb[12] = new OleDbParameter("@email", niño.objTutor.email);
                parametersOleDb[13] = new OleDbParameter("@cveOperador", niño.objTutor.cveOperador);
                parametersOleDb[14] = new OleDbParameter("@cveEstatusSync", niño.objTutor.cveEstatusSync);
                parametersOleDb[15] = new OleDbParameter("@fecCaptura", niño.objTutor.fecCaptura);
                parametersOleDb[16] = new OleDbParameter("@fecActualizacion", niño.objTutor.fecActualizacion);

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
        /// Función para agregar las clave del tutor del niño
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        internal string generaIdTutor(Entidades.Tutor t)
        {
            Escuela objEscuela = Escuela.getInstance();
            // The parts are joined with no separator, and edad is turned into text by the
            // concatenation. A null part adds nothing, so the key changes whenever the school or
            // any name part changes.
            string palabra2generar = objEscuela.cveEscuela + t.nombre + t.aPaterno + t.aMaterno + t.edad;

            // SHA-256 yields 32 bytes, which Base64 turns into a 44-character string ending in a
            // single '='. The same inputs always give the same key.
            System.Security.Cryptography.HashAlgorithm hash = System.Security.Cryptography.HashAlgorithm.Create("SHA-256");
            byte[] b = System.Text.Encoding.UTF8.GetBytes(palabra2generar);
            byte[] c = hash.ComputeHash(b);
            string r = Convert.ToBase64String(c);

            return r;
        }

        /// <summary>
        /// Takes cveTutor from the first row returned by obtenerDatosTutor. With no rows, Rows[0]
        /// throws, and nothing here catches it.
        /// </summary>
        internal string obtieneClaveTutor(Entidades.Niño niño)
        {
            DataTable dt = obtenerDatosTutor(niño);
            string tutor = dt.Rows[0]["cveTutor"].ToString();
            return tutor;
        }

        /// <summary>
        /// Sets the child's DNiño row to whatever key objTutor.cveTutor holds. True means only that
        /// no exception was raised.
        /// </summary>
        internal bool actualizarTutorEnDNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DNiño ");
                consulta.Append("SET cveTutor = @cveTutor ");
                consulta.Append("WHERE cveNiño = @cveNiño ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveTutor", niño.objTutor.cveTutor);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", niño.cveNino);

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
        /// Función para actualizar la información del correo electrónico del tutor
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        internal bool actualizarCorreoTutor(Entrega_Resultados p)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DTutor ");
                consulta.Append("SET email = @email ");
                consulta.Append("WHERE cveTutor = @cveTutor ");

                parametersOleDb = new OleDbParameter[2];
                // The address is stored in upper case using the current culture. A null email
                // throws inside the try, and the method returns false.
                parametersOleDb[0] = new OleDbParameter("@email", p.email.ToUpper());
                parametersOleDb[1] = new OleDbParameter("@cveTutor", p.cveTutor);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

    }
}
