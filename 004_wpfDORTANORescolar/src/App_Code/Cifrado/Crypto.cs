/*
 * Provides AES-256 CBC encryption and decryption over base64 strings, plus a SHA-1 digest.
 * encripta_AES and desencripta_AES share their settings and take their IV from generaIV, so no IV
 * has to travel with the ciphertext. regresaHashPassword chains convierteStringtoStringBase64,
 * encripta_AES with the global claveAES, and convierteByteToBase64String. Most methods rethrow
 * failures as a plain Exception that carries only the message; cifraInstalacion returns null
 * instead.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;

namespace wpf_DORTANOR_escolar.App_Code.Cifrado
{
    public class Crypto
    {
        #region "Crifado base64"

        #region "Cifra/Descifra cualquier arreglo de bytes en un arreglo de bytes"
        internal static Byte[] encripta_AES(String strtoencrypt, string key)
        {
            try
            {
                using (MemoryStream encrypted_txt = new MemoryStream())
                {
                    using (AesManaged aesAlg = new AesManaged())
                    {

                        //guardar la llave a encriptar
                        Byte[] key_base64 = Convert.FromBase64String(key);

                        //declaracion de variables
                        aesAlg.BlockSize = 128;
                        // Setting Key also fixes the key size. The base64 key must therefore
                        // decode to 32 bytes, or the setter throws and the catch below rethrows
                        // the error.
                        aesAlg.KeySize = 256;
                        aesAlg.Key = key_base64;
                        // generaIV returns the same 16 bytes on every call. That is what lets
                        // desencripta_AES rebuild the IV, and it also means the same input and key
                        // always give the same ciphertext.
                        aesAlg.IV = Convert.FromBase64String(generaIV());
                        aesAlg.Mode = CipherMode.CBC;
                        aesAlg.Padding = PaddingMode.PKCS7;

                        //declaracion para encriptar
                        using (CryptoStream csEncrypt = new CryptoStream(encrypted_txt, aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV), CryptoStreamMode.Write))
                        {
                            // strtoencrypt must already be base64. The bytes it decodes to are
                            // what gets encrypted, not its characters.
                            byte[] text_to_cipher = Convert.FromBase64String(strtoencrypt);
                            csEncrypt.Write(text_to_cipher, 0, text_to_cipher.Length);

                            // FlushFinalBlock writes the PKCS7-padded last block, so the output
                            // length is the next multiple of 16 above the input length. For
                            // example, 5 bytes become 16 and 16 bytes become 32.
                            csEncrypt.FlushFinalBlock();
                        }
                    }
                    // ToArray still returns the data after the CryptoStream has closed the
                    // MemoryStream, which is why it can run outside the inner using blocks.
                    return encrypted_txt.ToArray();
                }
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        internal static string generaIV()
        {
            try
            {
                // The array is created fresh and never filled, so every call returns the same
                // base64 string.
                byte[] IV = new byte[16];
                return Convert.ToBase64String(IV);
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }
        #endregion;
        #region"Convierte bytes a base64 y ase64 a bytes"
        internal static string convierteByteToBase64String(Byte[] encriptado)
        {
            try
            {
                string text_to_cipher = Convert.ToBase64String(encriptado);
                return text_to_cipher;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// The text is encoded as UTF-8 and then as base64, which is the input form encripta_AES
        /// expects.
        /// </summary>
        internal static string convierteStringtoStringBase64(String serializado)
        {
            try
            {
                Byte[] arreglo = System.Text.Encoding.UTF8.GetBytes(serializado);
                return Convert.ToBase64String(arreglo);
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// Traces v through UTF-8 bytes and base64, then back to bytes inside encripta_AES, then
        /// AES with claveAES, then base64 again. Because the IV is fixed, the same v always yields
        /// the same string.
        /// </summary>
        internal static string regresaHashPassword(string v)
        {
            Byte[] password_cifrado = encripta_AES(convierteStringtoStringBase64(v), wpf_DORTANOR_escolar.App_Code.Conexiones.variablesGlobales.claveAES);
            return convierteByteToBase64String(password_cifrado);
        }




        #endregion;
        #region "Desencriptado"
        /// <summary>
        /// Reverses encripta_AES when given the same key. The result is the base64 of the decrypted
        /// bytes, so a caller must decode the base64 and then the UTF-8 to get the text back.
        /// </summary>
        internal static string desencripta_AES(String strencrypted, string key)
        {
            try
            {
                //guardar la llave a descriptar
                Byte[] key_base64 = Convert.FromBase64String(key);

                //relacion al algoritmo de cifrado
                AesCryptoServiceProvider myAes = new AesCryptoServiceProvider();

                //declaracion de variables
                myAes.BlockSize = 128;//bits
                myAes.KeySize = 256;  //bits
                // The IV and every setting below must match encripta_AES, or the padding check in
                // TransformFinalBlock fails and the error is rethrown.
                myAes.IV = Convert.FromBase64String(generaIV());
                myAes.Key = key_base64;
                myAes.Mode = CipherMode.CBC;
                myAes.Padding = PaddingMode.PKCS7;

                //guardando el texto cifrado a descifrar en bytes
                Byte[] text_to_decrypt = Convert.FromBase64String(strencrypted);

                //declaración para descifrar
                using (ICryptoTransform encryptor = myAes.CreateDecryptor())
                {
                    //el txt descifrado es guardado en bytes
                    Byte[] desifrado = encryptor.TransformFinalBlock(text_to_decrypt, 0, text_to_decrypt.Length);

                    //se convierte en base64 y se regresa
                    return Convert.ToBase64String(desifrado);
                }
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }

        }


        #endregion
        #endregion

        //sha1 para huella
        internal static string cifraInstalacion(string textB64)
        {
            try
            {
                // A null or empty argument throws inside the try block and is caught, so the
                // method returns null. Input that is not valid base64 also returns null.
                if (textB64 == null || textB64.Length <= 0)
                    throw new ArgumentNullException("text");

                Byte[] text_to_cipher = Convert.FromBase64String(textB64);
                SHA1 sha1 = new SHA1CryptoServiceProvider();

                // This is one implementation of the abstract class SHA1.
                Byte[] result = sha1.ComputeHash(text_to_cipher);

                // A SHA-1 digest is 20 bytes, so a successful result is always 28 base64
                // characters.
                string txt_cifrado = Convert.ToBase64String(result);

                return txt_cifrado;
            }
            catch (Exception exp)
            {
                exp.Message.ToString();
                return null;
            }
        }

    }

}
