/*
 * Reads and writes rows of the Access-style table DNiño over OleDb, in support of synchronization.
 * Rows whose cveEstatusSync is not 10 are loaded as Ent_DNino objects through TransformaNinos. The
 * latest fecActualizacion is reported, with a fixed fallback date. Single children are checked by
 * key, inserted, or updated, and every write stamps cveEstatusSync with 10. Each method creates a
 * fresh DataConexion in the inherited datacon field, and the write methods rebuild the inherited
 * parametersOleDb array. The COL_ and PARAM_ fields at the end supply the column names and
 * placeholders used to assemble the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using Model.Entities;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Business;


namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Derives from bsn, which provides the datacon and parametersOleDb fields these methods
    /// overwrite on every call. Two calls running at the same moment on one instance would
    /// therefore replace each other's connection object and parameter array.
    /// </summary>
    public class bsnDNino : bsn
    {

        /// <summary>
        /// obtiene la fecha màxima de actualizaciòn a los ninios
        /// </summary>
        /// <returns></returns>
        public DateTime obtenerFechaMaxima()
        {
            // Fallback result, returned when the table is empty or holds no non-NULL
            // fecActualizacion.
            DateTime fecha = new DateTime(2014,01,01);
            StringBuilder cadSQL = new StringBuilder();
            datacon = new DataConexion();

            // MAX over an empty table, or over a column holding only NULLs, still returns one row
            // whose value is NULL, so the row count alone cannot signal "no data".
            cadSQL.Append("select max( fecActualizacion) as fecha from DNiño");
           

            DataTable dt = datacon.EjecutaSPConsulta(cadSQL.ToString());

            // A NULL cell comes back as DBNull, and its ToString is an empty string. For example,
            // with an empty DNiño the single row holds DBNull, the test fails, and 1 January 2014
            // is returned.
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0]["fecha"].ToString().Equals(""))
            {
                // DateTime.Parse uses the current culture. Text it cannot read throws here, and
                // with no try block in this method the exception reaches the caller.
                fecha = DateTime.Parse(dt.Rows[0]["fecha"].ToString());
            }
            return fecha;
        }
        /// <summary>
        /// OBTIENE UNA LISTA DE NIÑOS QUE NO HAN SIDO SINCRONIZADOS
        /// </summary>
        /// <returns></returns>
        public List<Ent_DNino> ObtenerNinossParaSincronizar()
        {
            // Any failure, including a parse error inside TransformaNinos, makes this method
            // return null rather than an empty list, so callers must test for null.
            try
            {


                StringBuilder cadSQL = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstParametros = new List<OleDbParameter[]>();

                // Status 10 is the value both write methods store, so only rows not yet written
                // through this class are selected. Rows whose cveEstatusSync is NULL are also
                // skipped, because in SQL a comparison of NULL with 10 is unknown, not true.
                cadSQL.Append(" SELECT * from DNiño where cveEstatusSync  <> 10 ;");
                // The whole result set is converted in one pass. A single bad cell makes
                // TransformaNinos throw, which sends control to the catch below and discards every
                // row.
                DataTable dt = datacon.EjecutaSPConsulta(cadSQL.ToString());

                //transforma datatable en un resultado tipo lista de niños
                return TransformaNinos(dt);


            }
            catch (Exception ex)
            {

                ex.Message.ToString();
                return null;

            }
        }

        /// <summary>
        /// Actualiza un registro en la tabla niños  
        /// </summary>
        /// <param name="nino"></param>
        /// <returns></returns>
        public bool actualizarNino(Ent_DNino nino)
        {
            // Any exception makes the method return false. This includes a null numAfiliacion or
            // cveTutor hitting Trim, and a non-numeric cveAfiliacion hitting Int32.Parse.
            try
            {


                StringBuilder cadSQL = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstParametros = new List<OleDbParameter[]>();
                // Every data column except the key is overwritten. cveEstatusSync is forced to 10,
                // so after a successful update the row no longer appears in
                // ObtenerNinossParaSincronizar.
                cadSQL.Append("UPDATE  DNiño ");
                cadSQL.Append(" SET    ");
                cadSQL.Append("   " + COL_NOMBRE + " = " + PARAM_NOMBRE + " , ");
                cadSQL.Append("   " + COL_APATERNO + " = " + PARAM_APATERNO + " , ");
                cadSQL.Append("   " + COL_AMATERNO + " = " + PARAM_AMATERNO + " , ");
                cadSQL.Append("   " + COL_CVEENTIDADNACIMIENTO + " = " + PARAM_CVEENTIDADNACIMIENTO + " , ");
                cadSQL.Append("   " + COL_FECNACIMEINTO + " = " + PARAM_FECNACIMEINTO + " , ");
                cadSQL.Append("   " + COL_CVESEXO + " = " + PARAM_CVESEXO + " , ");
                cadSQL.Append("   " + COL_CURP + " = " + PARAM_CURP + " , ");
                cadSQL.Append("   " + COL_CVEAFILIACION + " = " + PARAM_CVEAFILIACION + " , ");
                cadSQL.Append("   " + COL_NUMAFILIACION + " = " + PARAM_NUMAFILIACION + " , ");
                cadSQL.Append("   " + COL_CVENIVELESCOLAR + " = " + PARAM_CVENIVELESCOLAR + " , ");
                cadSQL.Append("   " + COL_CVEGRADOESCOLAR + " = " + PARAM_CVEGRADOESCOLAR + " , ");
                cadSQL.Append("   " + COL_BCONSENTIMIENTO + " = " + PARAM_BCONSENTIMIENTO + " , ");
                cadSQL.Append("   " + COL_CVEOPERADOR + " = " + PARAM_CVEOPERADOR + " , ");
                cadSQL.Append("   " + COL_PESONACER + " = " + PARAM_PESONACER + " , ");
                cadSQL.Append("   " + COL_TALLANACER + " = " + PARAM_TALLANACER + " , ");
                cadSQL.Append("   " + COL_CVEPERIODOLACTANCIA + " = " + PARAM_CVEPERIODOLACTANCIA + " , ");
                cadSQL.Append("   " + COL_BUSALENTES + " = " + PARAM_BUSALENTES + " , ");
                cadSQL.Append("   " + COL_CVEOIDOINFECCIONES + " = " + PARAM_CVEOIDOINFECCIONES + " , ");
                cadSQL.Append("   " + COL_CVEOIDOPREGUNTAS + " = " + PARAM_CVEOIDOPREGUNTAS + " , ");
                cadSQL.Append("   " + COL_CVEOIDODEFORMACION + " = " + PARAM_CVEOIDODEFORMACION + " , ");
                cadSQL.Append("   " + COL_CVEOIDOVOLUMEN + " = " + PARAM_CVEOIDOVOLUMEN + " , ");
                cadSQL.Append("   " + COL_CLUESREFERENCIA + " = " + PARAM_CLUESREFERENCIA + " , ");
                cadSQL.Append("   " + COL_FECCAPTURA + " = " + PARAM_FECCAPTURA + " , ");
                cadSQL.Append("   " + COL_FECACTUALIZACION + " = " + PARAM_FECACTUALIZACION + " , ");
                cadSQL.Append("   " + COL_FECSINCRONIZACION + " = " + PARAM_FECSINCRONIZACION + " , ");
                cadSQL.Append("   " + COL_CVEDMMADRE + " = " + PARAM_CVEDMMADRE + " , ");
                cadSQL.Append("   " + COL_PESOMADREEMBARAZO + " = " + PARAM_PESOMADREEMBARAZO + " , ");
                cadSQL.Append("   " + COL_CVEDMPADRE + " = " + PARAM_CVEDMPADRE + " , ");
                cadSQL.Append("   " + COL_CVETUTOR + " = " + PARAM_CVETUTOR + " , ");
                cadSQL.Append("   " + COL_CVEGRUPO + " = " + PARAM_CVEGRUPO + " , ");
                // The status is a literal in the SQL text, not a placeholder, so it takes no slot
                // in the parameter array.
                cadSQL.Append("    cveEstatusSync = 10  ");
                // The key placeholder comes after all 30 SET placeholders, which is why its
                // parameter sits at index 30.
                cadSQL.Append("  WHERE  " + COL_CVENIÑO + " = " + PARAM_CVENIÑO + " ");

                // OleDb binds parameters by their position in the command, not by name. The array
                // must follow placeholder order exactly: the 30 SET values at indexes 0 to 29,
                // then the key at 30. Moving a line on either side would silently write values
                // into the wrong columns.
                parametersOleDb = new OleDbParameter[31];
                parametersOleDb[0] = new OleDbParameter(PARAM_NOMBRE, nino.nombre);
                parametersOleDb[1] = new OleDbParameter(PARAM_APATERNO, nino.aPaterno);
                parametersOleDb[2] = new OleDbParameter(PARAM_AMATERNO, nino.aMaterno);
                // A null nullable code is sent as -1, not as DBNull. For example, null becomes -1
                // and 15 stays 15. When TransformaNinos reads the row back, it gets -1 rather than
                // null.
                parametersOleDb[3] = new OleDbParameter(PARAM_CVEENTIDADNACIMIENTO, nino.cveEntidadNacimiento == null ? -1 : nino.cveEntidadNacimiento);
                // fecNacimiento is passed as the nullable DateTime itself. InsertarNino instead
                // formats it as text.
                parametersOleDb[4] = new OleDbParameter(PARAM_FECNACIMEINTO, nino.fecNacimiento);
                parametersOleDb[5] = new OleDbParameter(PARAM_CVESEXO, nino.cveSexo == null ? -1 : nino.cveSexo);
                parametersOleDb[6] = new OleDbParameter(PARAM_CURP, nino.curp);
                // cveAfiliacion is held as a string but stored as an integer. Null or "" becomes
                // -1, "7" becomes 7, and "A7" throws FormatException, so the method returns false.
                parametersOleDb[7] = new OleDbParameter(PARAM_CVEAFILIACION, string.IsNullOrEmpty(nino.cveAfiliacion) ? -1 : Int32.Parse(nino.cveAfiliacion));
                // Trim throws on a null value, which turns into a false result. The same holds for
                // cveTutor at index 28.
                parametersOleDb[8] = new OleDbParameter(PARAM_NUMAFILIACION, nino.numAfiliacion.Trim());
                parametersOleDb[9] = new OleDbParameter(PARAM_CVENIVELESCOLAR, nino.cveNivelEscolar == null ? -1 : nino.cveNivelEscolar);
                parametersOleDb[10] = new OleDbParameter(PARAM_CVEGRADOESCOLAR, nino.cveGradoEscolar == null ? -1 : nino.cveGradoEscolar);
                parametersOleDb[11] = new OleDbParameter(PARAM_BCONSENTIMIENTO, nino.BConsentimeinto == null ? -1 : nino.BConsentimeinto);
                parametersOleDb[12] = new OleDbParameter(PARAM_CVEOPERADOR, nino.cveOperador);
                // pesoNacer and tallaNacer are filled by Double.Parse in TransformaNinos, so the
                // -1 fallback is stored as -1.0.
                parametersOleDb[13] = new OleDbParameter(PARAM_PESONACER, nino.pesoNacer == null ? -1 : nino.pesoNacer);
                parametersOleDb[14] = new OleDbParameter(PARAM_TALLANACER, nino.tallaNacer == null ? -1 : nino.tallaNacer);
                parametersOleDb[15] = new OleDbParameter(PARAM_CVEPERIODOLACTANCIA, nino.cvePeriodoLactanica == null ? -1 : nino.cvePeriodoLactanica);
                parametersOleDb[16] = new OleDbParameter(PARAM_BUSALENTES, nino.BusaLentes == null ? -1 : nino.BusaLentes);
                parametersOleDb[17] = new OleDbParameter(PARAM_CVEOIDOINFECCIONES, nino.cveOidoInfeccioens == null ? -1 : nino.cveOidoInfeccioens);
                parametersOleDb[18] = new OleDbParameter(PARAM_CVEOIDOPREGUNTAS, nino.cveOidoPreguntas == null ? -1 : nino.cveOidoPreguntas);
                parametersOleDb[19] = new OleDbParameter(PARAM_CVEOIDODEFORMACION, nino.cveOidoDeformacion == null ? -1 : nino.cveOidoDeformacion);
                parametersOleDb[20] = new OleDbParameter(PARAM_CVEOIDOVOLUMEN, nino.cveOidoVolumen == null ? -1 : nino.cveOidoVolumen);
                // cluesReferenica is sent as it stands here, while InsertarNino trims it first.
                parametersOleDb[21] = new OleDbParameter(PARAM_CLUESREFERENCIA, nino.cluesReferenica);
                // The three audit dates are sent as text formatted with
                // variablesGlobales.formatoFechaAcces. A null date becomes DBNull, so unlike the
                // integer codes the column stays NULL.
                parametersOleDb[22] = new OleDbParameter(PARAM_FECCAPTURA, nino.fecCaptura == null ? (object)DBNull.Value : nino.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[23] = new OleDbParameter(PARAM_FECACTUALIZACION, nino.fecActualizacion == null ? (object)DBNull.Value : nino.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[24] = new OleDbParameter(PARAM_FECSINCRONIZACION, nino.fecSincronizacion == null ? (object)DBNull.Value : nino.fecSincronizacion.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[25] = new OleDbParameter(PARAM_CVEDMMADRE, nino.cveDMadre ==null? -1: nino.cveDMadre);
                parametersOleDb[26] = new OleDbParameter(PARAM_PESOMADREEMBARAZO, nino.pesoMadreEmbarazo == null ? -1 : nino.pesoMadreEmbarazo);
                parametersOleDb[27] = new OleDbParameter(PARAM_CVEDMPADRE, nino.cveDPadre == null ? -1 : nino.cveDPadre);
                parametersOleDb[28] = new OleDbParameter(PARAM_CVETUTOR, nino.cveTutor.Trim());
                parametersOleDb[29] = new OleDbParameter(PARAM_CVEGRUPO, nino.cveGrupo);
                parametersOleDb[30] = new OleDbParameter(PARAM_CVENIÑO, nino.cveNino);

                // The boolean from UpdateQueryparams is returned unchanged.
                bool resultado = datacon.UpdateQueryparams(cadSQL.ToString(), parametersOleDb);
                return resultado;
            }
            catch (Exception ex)
            {

                ex.Message.ToString();
                return false;
               
            }
        }
        /// <summary>
        /// Verifica si existe un niño en la BD
        /// </summary>
        /// <param name="cveNiño"></param>
        /// <returns></returns>
        public bool  existeNino(string cveNiño)
        {
            // verifica si exite el niño
           
            try
            {


                StringBuilder cadSQL = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstParametros = new List<OleDbParameter[]>();
                // Every column is selected, but only the row count is used. The key is bound as a
                // parameter instead of being concatenated into the text.
                cadSQL.Append("select * from   DNiño ");
                cadSQL.Append("WHERE      cveNiño = @cveNiño ");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", cveNiño);

                // Any returned row counts as existence, so duplicate keys also yield true.
                DataTable dt = datacon.EjecutaSPconParametros1(cadSQL.ToString(), parametersOleDb);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }



            }
            catch (Exception ex)
            {

                ex.Message.ToString();
                // False covers both an absent key and a failed query, so callers cannot tell these
                // two apart.
                return false;
               
            }







        }

        /// <summary>
        /// Inserta un niño
        /// </summary>
        /// <param name="nino"></param>
        /// <returns></returns>
        public bool InsertarNino(Ent_DNino nino)
        {
           

            // Same failure contract as actualizarNino: any exception, including null-reference and
            // parse errors while building parameters, yields false.
            try
            {


                StringBuilder cadSQL = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstParametros = new List<OleDbParameter[]>();
                // cveNiño is supplied by the caller rather than generated by the table. The column
                // list and the VALUES list must keep the same order, because the parameters below
                // bind by position.
                cadSQL.Append("insert into   DNiño ");
                cadSQL.Append(" ( ");
                cadSQL.Append("   " + COL_NOMBRE + " , ");
                cadSQL.Append("   " + COL_APATERNO + " , ");
                cadSQL.Append("   " + COL_AMATERNO + " , ");
                cadSQL.Append("   " + COL_CVEENTIDADNACIMIENTO + " , ");
                cadSQL.Append("   " + COL_FECNACIMEINTO + " , ");
                cadSQL.Append("   " + COL_CVESEXO + " , ");
                cadSQL.Append("   " + COL_CURP + " , ");
                cadSQL.Append("   " + COL_CVEAFILIACION + " , ");
                cadSQL.Append("   " + COL_NUMAFILIACION + " , ");
                cadSQL.Append("   " + COL_CVENIVELESCOLAR + " , ");
                cadSQL.Append("   " + COL_CVEGRADOESCOLAR + " , ");
                cadSQL.Append("   " + COL_BCONSENTIMIENTO + " , ");
                cadSQL.Append("   " + COL_CVEOPERADOR + " , ");
                cadSQL.Append("   " + COL_PESONACER + " , ");
                cadSQL.Append("   " + COL_TALLANACER + " , ");
                cadSQL.Append("   " + COL_CVEPERIODOLACTANCIA + " , ");
                cadSQL.Append("   " + COL_BUSALENTES + " , ");
                cadSQL.Append("   " + COL_CVEOIDOINFECCIONES + " , ");
                cadSQL.Append("   " + COL_CVEOIDOPREGUNTAS + " , ");
                cadSQL.Append("   " + COL_CVEOIDODEFORMACION + " , ");
                cadSQL.Append("   " + COL_CVEOIDOVOLUMEN + " , ");
                cadSQL.Append("   " + COL_CLUESREFERENCIA + " , ");
                cadSQL.Append("   " + COL_FECCAPTURA + " , ");
                cadSQL.Append("   " + COL_FECACTUALIZACION + " , ");
                cadSQL.Append("   " + COL_FECSINCRONIZACION + " , ");
                cadSQL.Append("   " + COL_CVEDMMADRE + " , ");
                cadSQL.Append("   " + COL_PESOMADREEMBARAZO + " , ");
                cadSQL.Append("   " + COL_CVEDMPADRE + " , ");
                cadSQL.Append("   " + COL_CVETUTOR + " , ");
                cadSQL.Append("   " + COL_CVEGRUPO + " , ");
                cadSQL.Append("   " + COL_CVENIÑO + " , ");
                // cveEstatusSync closes the column list, and its value is the literal 10 at the
                // end of VALUES.
                cadSQL.Append("    cveEstatusSync )    ");
                cadSQL.Append(" VALUES  (   ");
                cadSQL.Append("   " + PARAM_NOMBRE + " , ");
                cadSQL.Append("   " + PARAM_APATERNO + " , ");
                cadSQL.Append("   " + PARAM_AMATERNO + " , ");
                cadSQL.Append("   " + PARAM_CVEENTIDADNACIMIENTO + " , ");
                cadSQL.Append("   " + PARAM_FECNACIMEINTO + " , ");
                cadSQL.Append("   " + PARAM_CVESEXO + " , ");
                cadSQL.Append("   " + PARAM_CURP + " , ");
                cadSQL.Append("   " + PARAM_CVEAFILIACION + " , ");
                cadSQL.Append("   " + PARAM_NUMAFILIACION + " , ");
                cadSQL.Append("   " + PARAM_CVENIVELESCOLAR + " , ");
                cadSQL.Append("   " + PARAM_CVEGRADOESCOLAR + " , ");
                cadSQL.Append("   " + PARAM_BCONSENTIMIENTO + " , ");
                cadSQL.Append("   " + PARAM_CVEOPERADOR + " , ");
                cadSQL.Append("   " + PARAM_PESONACER + " , ");
                cadSQL.Append("   " + PARAM_TALLANACER + " , ");
                cadSQL.Append("   " + PARAM_CVEPERIODOLACTANCIA + " , ");
                cadSQL.Append("   " + PARAM_BUSALENTES + " , ");
                cadSQL.Append("   " + PARAM_CVEOIDOINFECCIONES + " , ");
                cadSQL.Append("   " + PARAM_CVEOIDOPREGUNTAS + " , ");
                cadSQL.Append("   " + PARAM_CVEOIDODEFORMACION + " , ");
                cadSQL.Append("   " + PARAM_CVEOIDOVOLUMEN + " , ");
                cadSQL.Append("   " + PARAM_CLUESREFERENCIA + " , ");
                cadSQL.Append("   " + PARAM_FECCAPTURA + " , ");
                cadSQL.Append("   " + PARAM_FECACTUALIZACION + " , ");
                cadSQL.Append("   " + PARAM_FECSINCRONIZACION + " , ");
                cadSQL.Append("   " + PARAM_CVEDMMADRE + " , ");
                cadSQL.Append("   " + PARAM_PESOMADREEMBARAZO + " , ");
                cadSQL.Append("   " + PARAM_CVEDMPADRE + " , ");
                cadSQL.Append("   " + PARAM_CVETUTOR + " , ");
                cadSQL.Append("   " + PARAM_CVEGRUPO + " , ");
                cadSQL.Append("   " + PARAM_CVENIÑO + " , ");
                // A freshly inserted row is born with status 10, so ObtenerNinossParaSincronizar
                // does not pick it up.
                cadSQL.Append("  10  )    ");


                // There are 31 placeholders in VALUES, from nombre through cveGrupo and then
                // cveNiño, and they map to indexes 0 to 30 in that order. The literal 10 has no
                // slot.
                parametersOleDb = new OleDbParameter[31];
                parametersOleDb[0] = new OleDbParameter(PARAM_NOMBRE, nino.nombre);
                parametersOleDb[1] = new OleDbParameter(PARAM_APATERNO, nino.aPaterno);
                parametersOleDb[2] = new OleDbParameter(PARAM_AMATERNO, nino.aMaterno);
                parametersOleDb[3] = new OleDbParameter(PARAM_CVEENTIDADNACIMIENTO, nino.cveEntidadNacimiento == null ? -1 : nino.cveEntidadNacimiento);
                // Value throws when fecNacimiento is null, so the insert returns false. For
                // example, 5 March 2010 becomes "05/03/2010", where "/" is replaced by the current
                // culture's date separator.
                parametersOleDb[4] = new OleDbParameter(PARAM_FECNACIMEINTO, nino.fecNacimiento.Value.ToString("dd/MM/yyyy"));
                parametersOleDb[5] = new OleDbParameter(PARAM_CVESEXO, nino.cveSexo == null ? -1 : nino.cveSexo);
                parametersOleDb[6] = new OleDbParameter(PARAM_CURP, nino.curp);
                parametersOleDb[7] = new OleDbParameter(PARAM_CVEAFILIACION, string.IsNullOrEmpty(nino.cveAfiliacion) ? -1 : Int32.Parse(nino.cveAfiliacion));
                parametersOleDb[8] = new OleDbParameter(PARAM_NUMAFILIACION, nino.numAfiliacion.Trim());
                parametersOleDb[9] = new OleDbParameter(PARAM_CVENIVELESCOLAR, nino.cveNivelEscolar == null ? -1 : nino.cveNivelEscolar);
                parametersOleDb[10] = new OleDbParameter(PARAM_CVEGRADOESCOLAR, nino.cveGradoEscolar == null ? -1 : nino.cveGradoEscolar);
                parametersOleDb[11] = new OleDbParameter(PARAM_BCONSENTIMIENTO, nino.BConsentimeinto == null ? -1 : nino.BConsentimeinto);
                parametersOleDb[12] = new OleDbParameter(PARAM_CVEOPERADOR, nino.cveOperador);
                parametersOleDb[13] = new OleDbParameter(PARAM_PESONACER, nino.pesoNacer == null ? -1 : nino.pesoNacer);
                parametersOleDb[14] = new OleDbParameter(PARAM_TALLANACER, nino.tallaNacer == null ? -1 : nino.tallaNacer);
                parametersOleDb[15] = new OleDbParameter(PARAM_CVEPERIODOLACTANCIA, nino.cvePeriodoLactanica == null ? -1 : nino.cvePeriodoLactanica);
                parametersOleDb[16] = new OleDbParameter(PARAM_BUSALENTES, nino.BusaLentes == null ? -1 : nino.BusaLentes);
                parametersOleDb[17] = new OleDbParameter(PARAM_CVEOIDOINFECCIONES, nino.cveOidoInfeccioens == null ? -1 : nino.cveOidoInfeccioens);
                parametersOleDb[18] = new OleDbParameter(PARAM_CVEOIDOPREGUNTAS, nino.cveOidoPreguntas == null ? -1 : nino.cveOidoPreguntas);
                parametersOleDb[19] = new OleDbParameter(PARAM_CVEOIDODEFORMACION, nino.cveOidoDeformacion == null ? -1 : nino.cveOidoDeformacion);
                parametersOleDb[20] = new OleDbParameter(PARAM_CVEOIDOVOLUMEN, nino.cveOidoVolumen == null ? -1 : nino.cveOidoVolumen);
                // cluesReferenica is trimmed here, so a null value throws and the method returns
                // false.
                parametersOleDb[21] = new OleDbParameter(PARAM_CLUESREFERENCIA, nino.cluesReferenica.Trim());
                parametersOleDb[22] = new OleDbParameter(PARAM_FECCAPTURA, nino.fecCaptura == null ? (object)DBNull.Value : nino.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[23] = new OleDbParameter(PARAM_FECACTUALIZACION, nino.fecActualizacion == null ? (object)DBNull.Value : nino.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[24] = new OleDbParameter(PARAM_FECSINCRONIZACION, nino.fecSincronizacion == null ? (object)DBNull.Value : nino.fecSincronizacion.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[25] = new OleDbParameter(PARAM_CVEDMMADRE, nino.cveDMadre == null ? -1 : nino.cveDMadre);
                parametersOleDb[26] = new OleDbParameter(PARAM_PESOMADREEMBARAZO, nino.pesoMadreEmbarazo == null ? -1 : nino.pesoMadreEmbarazo);
                parametersOleDb[27] = new OleDbParameter(PARAM_CVEDMPADRE, nino.cveDPadre == null ? -1 : nino.cveDPadre);
                parametersOleDb[28] = new OleDbParameter(PARAM_CVETUTOR, nino.cveTutor.Trim());
                parametersOleDb[29] = new OleDbParameter(PARAM_CVEGRUPO, nino.cveGrupo);
                parametersOleDb[30] = new OleDbParameter(PARAM_CVENIÑO, nino.cveNino);

                // The boolean from UpdateQueryparams is passed through, as in actualizarNino.
                bool resultado = datacon.UpdateQueryparams(cadSQL.ToString(), parametersOleDb);
                return resultado;
            }
            catch (Exception ex)
            {

                ex.Message.ToString();
                return false;
                
            }
        }



       


       /// <summary>
       /// Convierte un data tabel a una lista de niños
       /// </summary>
       /// <param name="sqlDT"></param>
       /// <returns></returns>
        private List<Ent_DNino> TransformaNinos(DataTable sqlDT)
        {
            // A table with no rows produces an empty list, not null.
            List<Ent_DNino> lstNinos = new List<Ent_DNino>();

            // A null table throws here. Through ObtenerNinossParaSincronizar's catch, that becomes
            // a null result.
            foreach (DataRow row in sqlDT.Rows)
            {
                Ent_DNino nino = new Ent_DNino();
               
                // Text columns go through ToString, so a NULL cell becomes an empty string rather
                // than null.
                nino.nombre = row["nombre"].ToString();
                nino.aPaterno = row["aPaterno"].ToString();
                nino.aMaterno = row["aMaterno"].ToString();

                // Date columns are parsed only when not empty, otherwise the property keeps its
                // default. Parsing uses the current culture, and unreadable text throws.
                if (!string.IsNullOrEmpty(row["fecNacimiento"].ToString())) 
                    nino.fecNacimiento = DateTime.Parse(row["fecNacimiento"].ToString());
                nino.curp = row["curp"].ToString();
                nino.cveAfiliacion = row["cveAfiliacion"].ToString();
                nino.numAfiliacion = row["numAfiliacion"].ToString();
                nino.cveOperador = row["cveOperador"].ToString();
                nino.cluesReferenica = row["cluesReferencia"].ToString();
                if (!string.IsNullOrEmpty(row["fecCaptura"].ToString())) nino.fecCaptura = DateTime.Parse(row["fecCaptura"].ToString());
                if (!string.IsNullOrEmpty(row["fecActualizacion"].ToString())) nino.fecActualizacion = DateTime.Parse(row["fecActualizacion"].ToString());
                if (!string.IsNullOrEmpty(row["fecSincronizacion"].ToString())) nino.fecSincronizacion = DateTime.Parse(row["fecSincronizacion"].ToString());
                nino.cveTutor = row["cveTutor"].ToString();
                // The key is read from the column cveNiño, which is spelled with ñ.
                nino.cveNino = row["cveNiño"].ToString();

                 // DataRow returns DBNull for a NULL cell, so it is the empty-string test that
                 // skips NULLs and leaves the nullable property unset.
                 if (row["cveEntidadNacimiento"] != null && !row["cveEntidadNacimiento"].ToString().Equals(""))
                {
                    // Int16.Parse bounds the value to the range -32768 to 32767 before it is
                    // widened to int. A stored 40000 throws OverflowException, and the whole load
                    // fails.
                    nino.cveEntidadNacimiento = (int)Int16.Parse(row["cveEntidadNacimiento"].ToString());
                }
                 if (row["cveDMmadre"] != null && !row["cveDMmadre"].ToString().Equals(""))
                 {
                     nino.cveDMadre = (int)Int16.Parse(row["cveDMmadre"].ToString());
                 }
                 if (row["pesoMadreEmbarazo"] != null && !row["pesoMadreEmbarazo"].ToString().Equals(""))
                 {
                     // Unlike the other codes, this column is parsed as Int32. Text with a decimal
                     // part, such as "60.5", throws FormatException.
                     nino.pesoMadreEmbarazo = Int32.Parse(row["pesoMadreEmbarazo"].ToString());
                 }                 
                 if (row["cveDMPadre"] != null && !row["cveDMPadre"].ToString().Equals(""))
                 {
                      nino.cveDPadre = (int)Int16.Parse(row["cveDMPadre"].ToString());
                 }
                 if (row["cveEstatusSync"] != null && !row["cveEstatusSync"].ToString().Equals(""))
                 {
                      // The status is copied so callers can see it. Rows coming from
                      // ObtenerNinossParaSincronizar never hold 10 here.
                      nino.cveEsatusSync = (int)Int16.Parse(row["cveEstatusSync"].ToString());
                 }
                 if (row["pesoNacer"] != null && !row["pesoNacer"].ToString().Equals(""))
                 {
                     // Double.Parse uses the current culture's decimal separator, so "3.2" and
                     // "3,2" can be read differently depending on the machine.
                     nino.pesoNacer = Double.Parse(row["pesoNacer"].ToString());
                 }
                 if (row["tallaNacer"] != null && !row["tallaNacer"].ToString().Equals(""))
                 {
                     nino.tallaNacer = Double.Parse(row["tallaNacer"].ToString());
                 }
                 if (row["cvePeriodoLactancia"] != null && !row["cvePeriodoLactancia"].ToString().Equals(""))
                 {
                     nino.cvePeriodoLactanica = (int)Int16.Parse(row["cvePeriodoLactancia"].ToString());
                 }
                 if (row["BusaLentes"] != null && !row["BusaLentes"].ToString().Equals(""))
                 {
                     nino.BusaLentes = (int)Int16.Parse(row["BusaLentes"].ToString());
                 }
                 if (row["cveOidoinfecciones"] != null && !row["cveOidoinfecciones"].ToString().Equals(""))
                 {
                     nino.cveOidoInfeccioens = (int)Int16.Parse(row["cveOidoinfecciones"].ToString());
                 }
                 if (row["cveOidoPreguntas"] != null && !row["cveOidoPreguntas"].ToString().Equals(""))
                 {
                     nino.cveOidoPreguntas = (int)Int16.Parse(row["cveOidoPreguntas"].ToString());
                 }
                 if (row["cveOidoDeformacion"] != null && !row["cveOidoDeformacion"].ToString().Equals(""))
                 {
                     nino.cveOidoDeformacion = (int)Int16.Parse(row["cveOidoDeformacion"].ToString());
                 }
                 if (row["cveOidoVolumen"] != null && !row["cveOidoVolumen"].ToString().Equals(""))
                 {
                     nino.cveOidoVolumen = (int)Int16.Parse(row["cveOidoVolumen"].ToString());
                 }
                 if (row["cveNivelEscolar"] != null && !row["cveNivelEscolar"].ToString().Equals(""))
                 {
                     nino.cveNivelEscolar = (int)Int16.Parse(row["cveNivelEscolar"].ToString());
                 }
                 if (row["cveGradoEscolar"] != null && !row["cveGradoEscolar"].ToString().Equals(""))
                 {
                     nino.cveGradoEscolar = (int)Int16.Parse(row["cveGradoEscolar"].ToString());
                 }
                 if (row["BConsentimiento"] != null && !row["BConsentimiento"].ToString().Equals(""))
                 {
                     nino.BConsentimeinto = (int)Int16.Parse(row["BConsentimiento"].ToString());
                 }
                 if (row["cveSexo"] != null && !row["cveSexo"].ToString().Equals(""))
                 {
                     nino.cveSexo = (int)Int16.Parse(row["cveSexo"].ToString());
                 }
                 // DataTable column lookup falls back to a case-insensitive match, so "cveGRupo"
                 // finds a column spelled cveGrupo.
                 if (!string.IsNullOrEmpty(row["cveGRupo"].ToString())) nino.cveGrupo =  (int)Int16.Parse(row["cveGRupo"].ToString());

                // Each row yields one entity, so the list keeps the table's row order and count.
                lstNinos.Add(nino);
            }
            return lstNinos;
        }

        //NOM COLUMNAS DNIÑO
       private string COL_NOMBRE = "nombre";
       /// <summary>
       /// These names are concatenated directly into the UPDATE and INSERT text. Each must match a
       /// DNiño column name exactly, or the command fails and the write method returns false.
       /// </summary>
       private string COL_APATERNO = "aPaterno";
       private string COL_AMATERNO = "aMaterno";
       private string COL_CVEENTIDADNACIMIENTO = "cveEntidadNacimiento";
       private string COL_FECNACIMEINTO = "fecNacimiento";
       private string COL_CVESEXO = "cveSexo";
       private string COL_CURP = "curp";
       private string COL_CVEAFILIACION = "cveAfiliacion";
       private string COL_NUMAFILIACION = "numAfiliacion";
       private string COL_CVENIVELESCOLAR = "cveNivelEscolar";
       private string COL_CVEGRADOESCOLAR = "cveGradoEscolar";
       private string COL_BCONSENTIMIENTO = "BConsentimiento";
       private string COL_CVEOPERADOR = "cveOperador";
       private string COL_PESONACER = "pesoNacer";
       private string COL_TALLANACER = "tallaNacer";
       private string COL_CVEPERIODOLACTANCIA = "cvePeriodoLactancia";
       private string COL_BUSALENTES = "BusaLentes";
       private string COL_CVEOIDOINFECCIONES = "cveOidoinfecciones";
       private string COL_CVEOIDOPREGUNTAS = "cveOidoPreguntas";
       private string COL_CVEOIDODEFORMACION = "cveOidoDeformacion";
       private string COL_CVEOIDOVOLUMEN = "cveOidoVolumen";
       private string COL_CLUESREFERENCIA = "cluesReferencia";
       private string COL_FECCAPTURA = "fecCaptura";
       private string COL_FECACTUALIZACION = "fecActualizacion";
       private string COL_FECSINCRONIZACION = "fecSincronizacion";
       /// <summary>
       /// Spelled cveDMmadre, the same name TransformaNinos reads. Only the value string matters to
       /// the SQL.
       /// </summary>
       private string COL_CVEDMMADRE = "cveDMmadre";
       private string COL_PESOMADREEMBARAZO = "pesoMadreEmbarazo";
       private string COL_CVEDMPADRE = "cveDMPadre";
       private string COL_CVETUTOR = "cveTutor";
       /// <summary>
       /// Key column: it appears in the WHERE clause of actualizarNino and near the end of
       /// InsertarNino's column list.
       /// </summary>
       private string COL_CVENIÑO = "cveNiño";
       private string COL_CVEGRUPO = "cveGrupo";

       //PARAMETROS DNIÑO 
       private string PARAM_NOMBRE = "@nombre";
       /// <summary>
       /// Each placeholder appears both in the SQL text and as the name of its OleDbParameter.
       /// Binding still follows position, so a placeholder's slot in the SQL must match its index
       /// in the array.
       /// </summary>
       private string PARAM_APATERNO = "@aPaterno";
       private string PARAM_AMATERNO = "@aMaterno";
       private string PARAM_CVEENTIDADNACIMIENTO = "@cveEntidadNacimiento";
       private string PARAM_FECNACIMEINTO = "@fecNacimiento";
       private string PARAM_CVESEXO = "@cveSexo";
       private string PARAM_CURP = "@curp";
       private string PARAM_CVEAFILIACION = "@cveAfiliacion";
       private string PARAM_NUMAFILIACION = "@numAfiliacion";
       private string PARAM_CVENIVELESCOLAR = "@cveNivelEscolar";
       private string PARAM_CVEGRADOESCOLAR = "@cveGradoEscolar";
       private string PARAM_BCONSENTIMIENTO = "@BConsentimiento";
       private string PARAM_CVEOPERADOR = "@cveOperador";
       private string PARAM_PESONACER = "@pesoNacer";
       private string PARAM_TALLANACER = "@tallaNacer";
       private string PARAM_CVEPERIODOLACTANCIA = "@cvePeriodoLactancia";
       private string PARAM_BUSALENTES = "@BusaLentes";
       private string PARAM_CVEOIDOINFECCIONES = "@cveOidoinfecciones";
       private string PARAM_CVEOIDOPREGUNTAS = "@cveOidoPreguntas";
       private string PARAM_CVEOIDODEFORMACION = "@cveOidoDeformacion";
       private string PARAM_CVEOIDOVOLUMEN = "@cveOidoVolumen";
       private string PARAM_CLUESREFERENCIA = "@cluesReferencia";
       private string PARAM_FECCAPTURA = "@fecCaptura";
       private string PARAM_FECACTUALIZACION = "@fecActualizacion";
       private string PARAM_FECSINCRONIZACION = "@fecSincronizacion";
       private string PARAM_CVEDMMADRE = "@cveDMmadre";
       private string PARAM_PESOMADREEMBARAZO = "@pesoMadreEmbarazo";
       private string PARAM_CVEDMPADRE = "@cveDMPadre";
       private string PARAM_CVETUTOR = "@cveTutor";
       /// <summary>
       /// Key placeholder, bound last (index 30) in both write methods.
       /// </summary>
       private string PARAM_CVENIÑO = "@cveNiño";
       private string PARAM_CVEGRUPO = "@cveGrupo";
    }
}
