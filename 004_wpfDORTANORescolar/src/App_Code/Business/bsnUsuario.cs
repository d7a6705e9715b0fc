/*
 * Reads and writes user accounts in an OleDb database. It manages school users, jurisdiction users
 * and brigadistas, and it also generates and mails their credentials. Every query method follows
 * the same pattern. It resets the fields inherited from bsn (`consulta`, `datacon`,
 * `parametersOleDb`, `sqlDT`), builds a parameterized query, passes it to `DataConexion`, and
 * returns or reads `sqlDT`. The school and brigadista filters come from the `Escuela` and
 * `Brigadista` objects captured when the instance is created. `generaContraseña` stores the
 * password as AES ciphertext in Base64. `enviarCorreo` reverses that with the same key, through
 * `descifraContraseña`, to put the readable password in the mail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Cifrado;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using OleDb = System.Data.OleDb;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    public class bsnUsuario : bsn
    {
        /// <summary>
        /// Read once when the type is initialized. `generaContraseña` and `descifraContraseña` both
        /// use this key, so a stored password can only be decrypted while
        /// `variablesGlobales.claveAES` still holds the key used to encrypt it.
        /// </summary>
        private static readonly string claveAES = variablesGlobales.claveAES;

        /// <summary>
        /// The objects returned by `getInstance` are held for the life of this instance. Queries
        /// read their fields at call time, so values changed on those objects after construction
        /// still affect the filters.
        /// </summary>
        Brigadista brigadista = Brigadista.getInstance();
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Shared by every method. Each method assigns a new builder before appending, so no query
        /// text carries over from an earlier call.
        /// </summary>
        StringBuilder consulta;

        /// <summary>
        /// Metodo para saber si el usuario estas registrado en la tabla DBrigadistas_Roles que es con lo que DORTANOR Escolares puede entrar
        /// </summary>
        /// <returns></returns>
        internal bool existeUsuarioDortanorEscolare(string text)
        {
            // The count comes from `DBrigadista_Roles`. Any count above zero means at least one
            // row has that user, so a count of 2 still returns true.
            int bandera = existeDatosOperadorDortanorEscolares(text);

            if (bandera > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal DataTable obtenerUsuariosxEscuela()
        {
            // `datacon`, `parametersOleDb` and `sqlDT` are not declared in this class, so they
            // come from `bsn`. Reassigning them here also replaces whatever an earlier call left
            // in them.
            consulta = new StringBuilder();
            datacon = new DataConexion();
            List<OleDb.OleDbParameter> parametros = new List<OleDb.OleDbParameter>();
            consulta.Append("select * From BUSQUEDAS_USUARIOS where cveEscuela = @cveEscuela");
            // If `esc.cveEscuela` is null, an empty string is sent instead, so the query then
            // matches only rows whose key equals the empty string.
            parametros.Add(new OleDb.OleDbParameter("@cveEscuela", (object)esc.cveEscuela ?? String.Empty));
            // Each optional filter is appended only when its value is non-empty. OleDb binds
            // parameters by position, so each `Append` and its matching `Add` must stay paired in
            // this order. For example, with an email set and an empty `cveOperador`, the text ends
            // in `and email = @email` and exactly two parameters are sent.
            if (!String.IsNullOrEmpty(brigadista.email))
            {
                consulta.Append(" and email = @email");
                parametros.Add(new OleDb.OleDbParameter("@email", (object)brigadista.email));
            }
            if (!String.IsNullOrEmpty(brigadista.cveOperador))
            {
                consulta.Append(" and cveOperador = @cveOperador");
                parametros.Add(new OleDb.OleDbParameter("@cveOperador", (object)brigadista.cveOperador));
            }
            parametersOleDb = parametros.ToArray();
            // The result is also left in the shared `sqlDT`.
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            return sqlDT;
        }

        /// <summary>
        /// Obtiene si existe o no en la tabla DBrigadista que ya ha sido dado de alta con su usuario en web
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private int existeDatosOperadorDortanorEscolares(string text)
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select count(*) as existe From DBrigadista_Roles where usuario = @usuario ");
            parametersOleDb = new OleDb.OleDbParameter[] { new OleDb.OleDbParameter("@usuario", text) };
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            // `count(*)` always yields one row with one column, so cell [0][0] exists. It is
            // converted through its string form to an int.
            return Convert.ToInt32(sqlDT.Rows[0][0].ToString());
        }


        /// <summary>
        /// Metodo para obtener todas las profesiones ya registradas en la base de datos
        /// </summary>
        /// <returns></returns>
        internal DataTable obtieneProfesiones()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT cveProfesion, descripcion FROM CProfesion ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

            }
            catch (Exception ex)
            {
                // The exception message is evaluated and discarded. On failure the method
                // therefore returns whatever `sqlDT` held before the call, which may be null or
                // the result of an earlier query.
                ex.Message.ToString();
            }

            return this.sqlDT;
        }

        /// <summary>
        /// Metodo para consultar la informacion del brigadista que esta con su usuario en DORTANOR Escolares y acceder a informacion y privilegios
        /// </summary>
        /// <param name="text"></param>
        /// <returns>Tabla con la informacion del brigadista</returns>
        internal DataTable obtenerDatosUsuarioDortanorEscolares(string text)
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select * From OBTIENE_DATOS_USUARIO_ESCUELA where usuario = @usuario ");
            parametersOleDb = new OleDb.OleDbParameter[] { new OleDb.OleDbParameter("@usuario", text) };
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            return sqlDT;
        }

        /// <summary>
        /// Metodo para consultar la informacion del brigadista que esta con su usuario en DORTANOR Escolares y acceder a informacion y privilegios
        /// </summary>
        /// <returns>Tabla con la informacion del brigadista</returns>
        internal DataTable obtenerDatosUsuarioDortanorEscolares()
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select * From OBTIENE_DATOS_USUARIO_ESCUELA where usuario = @usuario and cveEscuela = @cveEscuela ");
            parametersOleDb = new OleDb.OleDbParameter[] { new OleDb.OleDbParameter("@usuario", (object)esc.cveUsuario),
                                                            new OleDb.OleDbParameter("@cveEscuela", (object)esc.cveEscuela)};
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            return sqlDT;
        }


        /// <summary>
        /// Metodo para generar el usuario con los minimos de letras solicitados, en este caso son 5 (esta en PDF)
        /// </summary>
        /// <returns></returns>
        internal string generaNombreDeUsuario(Brigadista b)
        {
            string usuario = String.Empty;
            string nom = String.Empty;
            string ap = String.Empty;

            // Splitting on spaces and concatenating the pieces removes the spaces from compound
            // names. A null `nombre` or `aPaterno` throws `NullReferenceException` here.
            string[] nome = b.nombre.Split(' ');
            string[] ape = b.aPaterno.Split(' ');

            foreach (var item in nome)
            {
                nom += item;
            }
            foreach (var item in ape)
            {
                ap += item;
            }

            // Only the first five characters of each part are kept, and shorter parts are kept
            // whole. For example, "Ana Maria" / "De la Cruz" gives "AnaMa" and "DelaC", and the
            // final result looks like "ANAMA.DELAC.X7Q".
            if (nom.Length > 5)
            {
                usuario = nom.ToString().Substring(0, 5);
            }
            else
            {
                usuario = nom;
            }

            usuario += ".";

            if (ap.Length > 5)
            {
                usuario += ap.ToString().Substring(0, 5);
            }
            else
            {
                usuario += ap;
            }

            //Crea los 3 caracteres aleatorios para el usuario
            string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // A new `Random` is created on each call. Three characters from a 36-symbol set give
            // 36^3 = 46,656 possible suffixes.
            var random = new Random();
            var result = new string(
                 Enumerable.Repeat(chars, 3)
                           .Select(s => s[random.Next(s.Length)])
                           .ToArray());

            // The suffix is joined with a second dot, so the user name has the form
            // nombre.apellido.XXX before being upper-cased.
            usuario += "." + result;

            //En mayúsculas, como log_in compara el usuario tecleado
            return usuario.ToUpper();
        }


        /// <summary>
        /// Metodo para generar la contraseña con 10 caracteres aleatorios, sin partir del usuario, y cifrada en AES
        /// </summary>
        /// <returns></returns>
        internal string generaContraseña()
        {
            string contraseña = String.Empty;

            //Crea los 10 caracteres aleatorios para la contraseña
            string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // Each of the 10 characters is chosen with `indiceAleatorio` over the 36-symbol set.
            // The plain text exists only inside this method, and the caller receives only
            // ciphertext.
            var result = new string(
                 Enumerable.Repeat(chars, 10)
                           .Select(s => s[indiceAleatorio(s.Length)])
                           .ToArray());

            string sinCifrado = result;

            // The plain text is first turned into a Base64 string, then AES-encrypted with
            // `claveAES`, and the resulting bytes are Base64-encoded again. `descifraContraseña`
            // undoes these steps in reverse order.
            byte[] BytesCifrados = Crypto.encripta_AES(Crypto.convierteStringtoStringBase64(sinCifrado), claveAES);

            contraseña = Crypto.convierteByteToBase64String(BytesCifrados);

            return contraseña;

        }

        /// <summary>
        /// Returns an index in the range 0 to `maximo` - 1 built from 4 bytes of
        /// `RNGCryptoServiceProvider` output. For example, with `maximo` 36 and bytes that read as
        /// 1000, 1000 % 36 = 28, which selects '2' in the character set. A `maximo` of 0 throws
        /// `DivideByZeroException`.
        /// </summary>
        private static int indiceAleatorio(int maximo)
        {
            byte[] datos = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(datos);
            }
            return (int)(BitConverter.ToUInt32(datos, 0) % (uint)maximo);
        }

        internal DataTable obtenerDatosUsuarioJurisdiccion(string cveUsuario)
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();
            // Looks up jurisdiction data by user key instead of by user name, unlike the
            // school-user queries above.
            consulta.Append("select * From OBTIENE_DATOS_JURISDICCION where cveUsuario = @cveUsuario ");
            parametersOleDb = new OleDb.OleDbParameter[] { new OleDb.OleDbParameter("@cveUsuario", cveUsuario) };
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            return sqlDT;
        }

        internal bool existeUsuarioJurisdiccion(string cveUsuario)
        {
            // True when `CJurisdiccion` has at least one row for the key, following the same rule
            // as `existeUsuarioDortanorEscolare`.
            int bandera = existeDatosOperadorJurisdiccion(cveUsuario);

            if (bandera > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private int existeDatosOperadorJurisdiccion(string text)
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select count(*) as existe From CJurisdiccion where cveUsuario = @cveUsuario ");
            parametersOleDb = new OleDb.OleDbParameter[] { new OleDb.OleDbParameter("@cveUsuario", text) };
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            // `count(*)` always returns a single cell, so indexing [0][0] is valid.
            return Convert.ToInt32(sqlDT.Rows[0][0].ToString());
        }

        internal string generaCveUsuario(Brigadista_Roles u)
        {
            // String concatenation treats null members as empty. The input is user name, then
            // password in its stored (encrypted) form, then school key, so changing any of the
            // three changes the result.
            string val = u.usuario + u.contrasena + esc.cveEscuela;

            // SHA-256 produces 32 bytes, which `Convert.ToBase64String` turns into a 44-character
            // string. The same three inputs always give the same value.
            HashAlgorithm SHA = HashAlgorithm.Create("SHA-256");
            // Create Byte array akin to JavaScript UTF8Array
            byte[] Byte_Array = Encoding.UTF8.GetBytes(val);
            // Get Hash value from Byte array
            byte[] Hash_Value = SHA.ComputeHash(Byte_Array);
            string Hashed_String = Convert.ToBase64String(Hash_Value);


            return Hashed_String;
        }

        /// <summary>
        /// Metodo para insertar el usuario en DORTANOR Escolares (dar de alta) y con esto en automatico, empiezas el sincronizaion para poder ocupar el programa
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        internal bool insertaUsuario(Brigadista_Roles b)
        {
            try
            {
                // New rows are always created enabled. `bajaBrigadista` later sets this column to
                // 0.
                int bhabilitado = 1;//Cuando ya se registre fue porque esta habilitado el usuario (el 1)
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("insert into DBrigadista_Roles(cveOperador, usuario, contrasena, cveRol, cveMotivoBaja, observaciones, cveEstatusSync,  fecCaptura, fecActualizacion, clues, Bhabilitado) ");
                consulta.Append("values(@cveOperador, @usuario, @contrasena, @cveRol, @cveMotivoBaja, @observaciones, @cveEstatusSync,  @fecCaptura, @fecActualizacion, @clues, @Bhabilitado) ");
                // The `cveOperador` column is filled from `b.cveUsuario`. Parameters are listed in
                // the same order as the columns and placeholders, because OleDb binds them by
                // position.
                parametersOleDb = new OleDb.OleDbParameter[] {  new OleDb.OleDbParameter("@cveOperador", (object)b.cveUsuario),
                                                                new OleDb.OleDbParameter("@usuario", (object)b.usuario ),
                                                                new OleDb.OleDbParameter("@contrasena", (object)b.contrasena ),
                                                                new OleDb.OleDbParameter("@cveRol", objectNull.nulosMenosUno(b.cveRol) ),
                                                                new OleDb.OleDbParameter("@cveMotivoBaja", objectNull.nulosMenosUno(b.cveMotivoBaja) ),
                                                                new OleDb.OleDbParameter("@observaciones", objectNull.nulosString(b.observaciones) ),
                                                                new OleDb.OleDbParameter("@cveEstatusSync", (object)b.cveEstatusSync ),
                                                                new OleDb.OleDbParameter("@fecCaptura", (object)b.fecCaptura ),
                                                                new OleDb.OleDbParameter("@fecActualizacion", (object)b.fecActualizacion ),
                                                                new OleDb.OleDbParameter("@clues", objectNull.nulosString(b.clues) ),
                                                                new OleDb.OleDbParameter("@Bhabilitado", (object)bhabilitado )};
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                // True only means no exception was raised. The number of affected rows is not
                // checked.
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                // Any failure, including a missing field or a database error, is reported only as
                // false, and the message is discarded.
                return false;
            }
        }

        /// <summary>
        /// Enviar el correo con los nuevos privilegios para el brigadista con el usuario y contraseña
        /// </summary>
        /// <param name="u"></param>
        /// <param name="r"></param>
        internal void enviarCorreo(Brigadista u, Brigadista_Roles r)
        {
            // Builds an HTML message with the user name, the decrypted password and an inline
            // logo, then sends it over SMTP. Errors are caught and discarded, so the caller gets
            // no sign of whether the mail was sent.
            try
            {
                MailMessage mailMessage = new MailMessage();
                SmtpClient smtp = new SmtpClient(variablesGlobales.servidorCorreo);
            
                mailMessage.From = new MailAddress("midoescolares@proveedor.example", "DORTANOR Escolares", System.Text.Encoding.UTF8);
                mailMessage.Subject = "Te han dado de alta como capturista de DORTANOR Escolares";
                mailMessage.IsBodyHtml = true;

                StringBuilder textoCorreo = new StringBuilder();

                string imgId = "dortanor_login";
                // The logo is read from this fixed path. If the file is absent, the constructor
                // throws, the catch below ends the method, and no mail is sent.
                Attachment inline = new Attachment("C:/DORTANOR_ESCOLARv1.0/DORTANORLogoMail/logo_ss.jpg");

                // The `ContentId` must equal the `cid:` reference written into the `<img>` tag
                // further down, or the image will not show inline.
                inline.ContentId = imgId;
                inline.ContentDisposition.Inline = true;

                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("<b>Hola " + u.nombre + " " + u.aPaterno + ",</b>");
                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("<div style= \"width: 700px; text-align: justify; border:2; \"> El responsable de tu jurisdicción sanitaria te ha designado como Brigadista DORTANOR Escolares, por lo que te damos la más cordial bienvenida a esta extraordinaria oportunidad de prevenir y detectar oportunamente algunas condiciones de salud en niñas y niños como son: bajo peso, sobrepeso, obesidad, talla baja y  disminución de agudeza visual.");
                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("<br/>");

                textoCorreo.AppendLine("A continuación te damos tus datos personales de acceso, los cuales deberás anotar para tenerlos a la mano siempre y no compartir: ");
                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("<br/>");

                textoCorreo.AppendLine("<b> Usuario: </b>" + r.usuario);
                textoCorreo.AppendLine("<br/>");
                // `r.contrasena` must be in the form produced by `generaContraseña`. A value
                // encrypted with another key, or not Base64, makes decryption throw, and the mail
                // is then skipped.
                textoCorreo.AppendLine("<b> Contraseña:  </b>" + descifraContraseña(r.contrasena));

                textoCorreo.AppendLine("<br/><br/>");

                textoCorreo.AppendLine("Con esta cuenta podrás:");
                textoCorreo.AppendLine("<br/><br/>");
                textoCorreo.AppendLine("1. Registrar valoraciones DORTANOR Escolares");
                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("2. Acceder a reportes de productividad y de resultados de valoraciones DORTANOR Escolares");
                textoCorreo.AppendLine("<br/>");
                textoCorreo.AppendLine("3. Generar respaldos a la base de datos y sincronización");
                textoCorreo.AppendLine("<br/><br/>");

                textoCorreo.AppendLine("No compartas estas claves, ya que con ella accederás al registro y consulta de datos confidenciales.");
                textoCorreo.AppendLine("<br/><br/>");


                textoCorreo.AppendLine("En caso de tener dudas sobre la operación de DORTANOR Escolares, comunícate con la Mesa de Ayuda en el teléfono (55) 5555-0100 de lunes a viernes de 08:00 a 17:00 Tiempo del Centro, o bien escribe un correo electrónico a midoescolares@proveedor.example. Al hacerlo, indica tu nombre completo, y la unidad de salud en donde trabajas.");

                textoCorreo.AppendLine("<br/><br/>");

                textoCorreo.AppendLine("<big>¡Mucho éxito! Estamos seguros que harás tu mejor esfuerzo” </big><br/><br/></div>");

                mailMessage.IsBodyHtml = true;
                mailMessage.Attachments.Add(inline);

                textoCorreo.AppendLine("<br/>");
                // Uses `imgId`, the same identifier assigned to the attachment, so the mail client
                // resolves the image from the attachment.
                textoCorreo.AppendLine("<img src=\"cid:" + imgId + "\">");
                textoCorreo.AppendLine("<br/>");

                mailMessage.Body = textoCorreo.ToString();

                // A null or malformed `u.email` throws here and is swallowed by the catch.
                mailMessage.To.Add(u.email); //destinatario

                // Port 587 with `EnableSsl` set to true sends over an encrypted connection.
                // Explicit credentials replace those of the local machine.
                smtp.Port = 587;
                smtp.UseDefaultCredentials = false;//True le pone los valores que esten registrados en el pc
                smtp.Credentials = new System.Net.NetworkCredential("midoescolares@proveedor.example", variablesGlobales.contrasenaCorreo);
                smtp.EnableSsl = true;
                smtp.Send(mailMessage);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }

        /// <summary>
        /// Metodo para descifrar la contraseña del brigadista para enviarle por correo
        /// </summary>
        /// <param name="contrasena"></param>
        /// <returns></returns>
        private string descifraContraseña(string contrasena)
        {
            // `desencripta_AES` returns the Base64 text that `generaContraseña` encrypted.
            // Decoding it from Base64 and reading it as UTF-8 restores the original 10 characters.
            string BytesDesencriptado = Crypto.desencripta_AES(contrasena, claveAES);
            string StringDesencriptado = ASCIIEncoding.UTF8.GetString(Convert.FromBase64String(BytesDesencriptado));

            return StringDesencriptado;
        }

        /// <summary>
        /// Metodo para dar de baja el brigadista con su motivo de baja actual Motivo_Baja = "Baja Usuario" y se actualiza esa informacion en el sistema
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        internal bool bajaBrigadista(Brigadista b)
        {
            // Disables the account instead of deleting it. The row stays in `DBrigadista_Roles`
            // with `Bhabilitado` set to 0, a fixed observation text and the reason key.
            try
            {
                datacon = new DataConexion();

                // The reason text is trimmed before the lookup, so leading or trailing spaces do
                // not prevent a match. A null `motivo_baja`, or a failed lookup, throws inside
                // this try, and the method returns false.
                int cveMotivoBaja = obtenerClaveMotivoBaja(b.motivo_baja.Trim());
                int bhabilitado = 0;//(0 para no habilitado)
                // `obtenerClaveMotivoBaja` reassigns `datacon`, so the UPDATE below runs on the
                // connection object created there, not the one created above.
                consulta = new StringBuilder();

                consulta.Append("UPDATE DBrigadista_Roles ");

                consulta.Append("SET  observaciones = @observaciones, fecActualizacion = @fecActualizacion, cveMotivoBaja = @cveMotivoBaja, Bhabilitado = @Bhabilitado ");
                // Every row with this `cveOperador` is updated, so an operator with several role
                // rows has all of them disabled.
                consulta.Append("WHERE cveOperador = @cveOperador");
                parametersOleDb = new OleDb.OleDbParameter[] {
                                                                new OleDb.OleDbParameter("@observaciones", (object)"baja usuario" ),
                                                                new OleDb.OleDbParameter("@fecActualizacion", (object)b.fecActualizacion ),
                                                                new OleDb.OleDbParameter("@cveMotivoBaja", (object)cveMotivoBaja ),
                                                                new OleDb.OleDbParameter("@Bhabilitado", (object)bhabilitado),
                                                                new OleDb.OleDbParameter("@cveOperador", (object)b.cveOperador)};

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                // True whenever the statement ran without an exception, even if no row matched
                // `cveOperador`.
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Se obtiene la clave del motivo de baja apartir de la descripcion que ya tenemos
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        private int obtenerClaveMotivoBaja(string v)
        {
            // Returns the key for a reason description, with a null key mapped to -1 by `iif`. If
            // no row matches, `Rows[0]` throws outside the try, and the exception reaches the
            // caller.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT iif(cveMotivoBaja is null, -1, cveMotivoBaja) FROM OBTIENE_MOTIVO_BAJA ");
                consulta.Append("WHERE descripcion = @descripcion");
                parametersOleDb = new OleDb.OleDbParameter[] { new OleDb.OleDbParameter("@descripcion", v) };
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                // If the query fails, the message is discarded, and the return statement then
                // reads whatever `sqlDT` held from an earlier call.
                ex.Message.ToString();
            }
            return int.Parse(sqlDT.Rows[0][0].ToString());
        }
    }
}
