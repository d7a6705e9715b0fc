/*
 * Provides AES, RSA, hashing and Base64 helpers for services that pass text around as Base64. AES
 * keys come from generaLlave as Base64 and both AES methods take their payload as Base64 and hand
 * Base64 back, so callers usually wrap text with convierteStringtoStringBase64 first. Both AES
 * directions call generaIV, which returns the same value every time, so a ciphertext decrypts only
 * with the same key. The RSA methods read an XML key from the file path given to the constructor
 * each time they run and share the static cspParams field across all instances.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Utils.Security {
    public class Crypto {

        /// <summary>
        /// Public static fields are shared by every Crypto instance; the RSA methods create their
        /// own local rsa and leave this field untouched.
        /// </summary>
        public static RSACryptoServiceProvider rsa;
        public static CspParameters cspParams;
        private string public_key;
        private string private_key;

        //INICIALIZAR LAS LLAVES PUBLICAS Y PRIVADAS DE LOS MICROSERVICIOS
        public Crypto(string urlPrivateKey, string urlPublicKey) {
            ReadSetting(urlPrivateKey, urlPublicKey);
        }

        /// <summary>
        /// Only stores the two file paths; no file is opened until an RSA method runs, so a bad
        /// path surfaces there instead of here.
        /// </summary>
        private void ReadSetting(string urlPrivateKey, string urlPublicKey) {

            try
            {
                //guardar el path de los archivos de las llaves
                private_key =  urlPrivateKey;
                public_key = urlPublicKey;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /*
             ENCRIPTACION AES 
        */
        public Byte[] encripta_AES(string strtoencrypt, string key)
        {
            try
            {
                MemoryStream myMemoryStream = new MemoryStream();
                Byte[] encrypted;

                using (AesManaged myAlgAES = new AesManaged())
                {
                    // The key must decode to 32 bytes to fit the 256-bit KeySize; other lengths
                    // fail when Key is assigned and are rethrown below.
                    Byte[] keyByte = System.Convert.FromBase64String(key);

                    myAlgAES.BlockSize = 128;
                    myAlgAES.KeySize = 256;
                    myAlgAES.Key = keyByte;
                    myAlgAES.IV = System.Convert.FromBase64String(this.generaIV());
                    myAlgAES.Mode = CipherMode.CBC;
                    myAlgAES.Padding = PaddingMode.PKCS7;

                    using (CryptoStream cs = new CryptoStream(myMemoryStream, myAlgAES.CreateEncryptor(myAlgAES.Key, myAlgAES.IV), CryptoStreamMode.Write))
                    {
                        // The input is Base64, not plain text; with PKCS7 padding n decoded bytes
                        // become (n/16+1)*16 bytes, e.g. 20 bytes give 32.
                        Byte[] encryptStr = System.Convert.FromBase64String(strtoencrypt);
                        cs.Write(encryptStr, 0, encryptStr.Length);
                        cs.FlushFinalBlock();
                    }
                }

                // Read after the CryptoStream is disposed; FlushFinalBlock already wrote the
                // padded last block.
                encrypted = myMemoryStream.ToArray();

                return encrypted;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /*
             DECRYPT AES 
        */
        public string desencripta_AES(string strencrypted, string key)
        {
            try
            {
                Byte[] keyByte = System.Convert.FromBase64String(key);
                AesCryptoServiceProvider myAlgAES = new AesCryptoServiceProvider();

                myAlgAES.BlockSize = 128;
                myAlgAES.KeySize = 256;
                myAlgAES.IV = System.Convert.FromBase64String(this.generaIV());
                myAlgAES.Key = keyByte;
                myAlgAES.Mode = CipherMode.CBC;
                myAlgAES.Padding = PaddingMode.PKCS7;

                Byte[] encriptado = System.Convert.FromBase64String(strencrypted);

                using (ICryptoTransform decrypt = myAlgAES.CreateDecryptor())
                {
                    Byte[] decryptedText = decrypt.TransformFinalBlock(encriptado, 0, encriptado.Length);
                    // Returns the plaintext as Base64, mirroring encripta_AES, so the caller
                    // decodes it to get back the original bytes.
                    return System.Convert.ToBase64String(decryptedText);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /*
             GENERA LA INICIALIZACION VECTOR PARA EL ENCRIPTADO
        */
        public string generaIV()
        {
            try
            {
                // The array is never filled, so every call yields the same 16-byte IV and encrypt
                // and decrypt stay in step.
                Byte[] dejaVu = new Byte[16];
                return System.Convert.ToBase64String(dejaVu);
            }catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /*
             CONVIERTE LA CADENA E BYTE EN BASE64
        */
        public string convierteByteToBase64String(Byte[] encriptado)
        {
            try
            {
                return System.Convert.ToBase64String(encriptado);
            }catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /*
             CONVIERTE EL STRING EN UN STRING BASE64
        */
        public string convierteStringtoStringBase64(string serializado)
        {
            try
            {
                Byte[] bytestoString = System.Text.Encoding.UTF8.GetBytes(serializado);
                return System.Convert.ToBase64String(bytestoString);
            }catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /*
         cifra la instalacion
         */
        public string cifraInstalacion(string textB64) {
            try
            {
                // An empty or null input throws here, but the catch below turns that and any
                // Base64 error into a null result.
                if (textB64 == null || !(textB64.Length > 0))
                    throw new ArgumentNullException("text");

                byte[] salto = Convert.FromBase64String(textB64);

                HashAlgorithm sha = new SHA1CryptoServiceProvider();
                byte[] hash = sha.ComputeHash(salto);
                // SHA-1 gives 20 bytes, which encode to a 28-character Base64 string.
                string resultado = Convert.ToBase64String(hash);
                return resultado;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /*
         genera llave
         */
        public string generaLlave() {
            try
            {
                byte[] data = new byte[32];
                // Fills all 32 bytes with non-zero values; the Base64 result is 44 characters and
                // matches the AES key size.
                new RNGCryptoServiceProvider().GetNonZeroBytes(data);

                return System.Convert.ToBase64String(data);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        
        /*
             DESCIFRA RSA
        */
        public string desencripta_RSA(string strencrypted)
        {

            string container = "ContenedorRSA";

            // The provider is built from whatever cspParams held after an earlier call; the
            // assignments below only affect the next RSA call.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cspParams);

            cspParams = new CspParameters(1);
            cspParams.Flags = CspProviderFlags.UseDefaultKeyContainer;
            cspParams.KeyContainerName = container;

            StreamReader srSesion = new StreamReader(this.private_key);
            string strKey = srSesion.ReadToEnd();

            // Loads the key pair from the XML file at the stored path, replacing any key the
            // provider held.
            rsa.FromXmlString(strKey);
            srSesion.Close();

            Byte[] encriptado = System.Convert.FromBase64String(strencrypted);

            // False selects PKCS#1 v1.5 padding, so the input must have been encrypted with that
            // padding and a matching key.
            Byte[] dencriptado = rsa.Decrypt(encriptado, false);

            rsa.Clear();

            return Encoding.UTF8.GetString(dencriptado);
        }

        
        /*ENCRIPTA RSA*/
        public string encriptaRSA(string cveSesion)
        {

            string container = "ContenedorRSA";

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cspParams);

            cspParams = new CspParameters(1);
            cspParams.Flags = CspProviderFlags.UseDefaultKeyContainer;
            cspParams.KeyContainerName = container;

            // Reads the same file as desencripta_RSA; encryption uses the public part of the
            // loaded key.
            StreamReader srSesion = new StreamReader(this.private_key);
            string strKey = srSesion.ReadToEnd();

            rsa.FromXmlString(strKey);
            srSesion.Close();

            Byte[] uniEncoded = Encoding.UTF8.GetBytes(cveSesion);
            
            Byte[] encriptado = rsa.Encrypt(uniEncoded, false);

            rsa.Clear();

            // The result is Base64 so it can go straight to desencripta_RSA, which returns the
            // original UTF-8 text.
            return System.Convert.ToBase64String(encriptado);
        }




    }
}
