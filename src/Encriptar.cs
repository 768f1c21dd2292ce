using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LibreriaEncripcion
{
    /// <summary>
    /// Cifra con AES el texto del archivo de partida. Escrita aquí a partir de sus llamadas en
    /// ReadWriteXML; la clave es fija para que lo que escribe una ejecución lo lea la siguiente.
    /// </summary>
    public class Encriptar
    {
        private static readonly byte[] clave = SHA256.HashData(Encoding.UTF8.GetBytes("ProcesaXML sIGen.pgf"));

        /// <summary>
        /// Devuelve el vector inicial y el texto cifrado en Base64, en una sola línea
        /// </summary>
        /// <param name="texto">Texto a cifrar</param>
        public string Encrypt(string texto)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = clave;
                byte[] cifrado = aes.EncryptCbc(Encoding.UTF8.GetBytes(texto), aes.IV);
                return Convert.ToBase64String(aes.IV.Concat(cifrado).ToArray());
            }
        }

        /// <summary>
        /// Devuelve el texto que cifró Encrypt; lanza una excepción si no es tal texto cifrado
        /// </summary>
        /// <param name="texto">Texto cifrado, con o sin salto de línea al final</param>
        public string Decrypt(string texto)
        {
            byte[] datos = Convert.FromBase64String(texto.Trim());
            using (Aes aes = Aes.Create())
            {
                aes.Key = clave;
                return Encoding.UTF8.GetString(aes.DecryptCbc(datos.AsSpan(16), datos.AsSpan(0, 16)));
            }
        }
    }
}
