/*
 * Keeps a level, an IQ value and a list of photo numbers in one encrypted XML file, sIGen.pgf,
 * inside a folder the caller gives. Each reader decrypts the whole file with Encriptar, parses it
 * and pulls out one value. WriteGeneral rebuilds the whole document from all three values and
 * replaces the file. Readers catch errors, print the message and return 0 or an empty list, while
 * the writer appends the message to Error.log and returns false. Because a write replaces
 * everything, changing one value means reading the other two first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LibreriaEncripcion;

namespace ProcesaXML
{
    public class ReadWriteXML
    {
        /// <summary>
        /// Nombre del archivo de partida dentro de la carpeta que indica el llamador
        /// </summary>
        private static string xmlDoc = @"sIGen.pgf";
        /// <summary>
        /// Lee el archivo con extensión pgf de la pantalla de Inicio
        /// </summary>
        /// <param name="path">Ruta del archivo</param>
        public static List<int> ReadFotos(string path)
        {
            List<int> _fotos = new List<int>();

            try
            {
                Encriptar encriptar = new Encriptar();
                String xml = encriptar.Decrypt(File.ReadAllText(Path.Combine(path, xmlDoc)));

                XmlDocument doc = new XmlDocument();
                // With a null resolver, the parser does not fetch external DTDs or entities while
                // loading the decrypted text.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode root = doc.SelectSingleNode("/perturbia/fotos");

                // Every child of fotos is read whatever its element name. A non-numeric child
                // throws, and the list then keeps only the values parsed before it. A missing
                // fotos node leaves root null, so the loop throws and the list stays empty.
                foreach (XmlNode nodo in root)
                {
                    _fotos.Add(Convert.ToInt32(nodo.InnerText));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return _fotos;
        }

        /// <summary>
        /// Lee el archivo con extensión pgf de la pantalla de Inicio
        /// </summary>
        /// <param name="path">Ruta del archivo</param>
        public static int ReadNivel(string path)
        {
            // Stays 0 when the file is missing, decryption or parsing fails, or nivel is absent.
            int _nivel = 0;

            try
            {
                Encriptar encriptar = new Encriptar();
                String xml = encriptar.Decrypt(File.ReadAllText(Path.Combine(path, xmlDoc)));

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode root = doc.SelectSingleNode("/perturbia");
                _nivel = Convert.ToInt32(root.SelectSingleNode("nivel").InnerText);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return _nivel;
        }

        /// <summary>
        /// Lee el archivo con extensión pgf de la pantalla de Inicio
        /// </summary>
        /// <param name="path">Ruta del archivo</param>
        public static int ReadIQ(string path)
        {
            int _iq = 0;

            try
            {
                Encriptar encriptar = new Encriptar();
                String xml = encriptar.Decrypt(File.ReadAllText(Path.Combine(path, xmlDoc)));

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode root = doc.SelectSingleNode("/perturbia");
                // A missing iq element makes InnerText throw, and the catch below leaves 0.
                _iq = Convert.ToInt32(root.SelectSingleNode("iq").InnerText);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return _iq;
        }

        public static bool WriteGeneral(int nivel, int iq, List<int> _fotos, string path)
        {
            bool ret = false;
            try
            {
                Encriptar encriptar = new Encriptar();
                String source = string.Empty;

                // Example: nivel 3, iq 120 and fotos [5, 7] give
                // <perturbia><nivel>3</nivel><iq>120</iq><fotos><foto>5</foto><foto>7</foto></fotos></perturbia>
                // before encryption.
                source = @"<perturbia><nivel>" + nivel.ToString() + "</nivel><iq>" + iq + "</iq><fotos>";
                foreach (int nFoto in _fotos)
                    source = source + "<foto>" + nFoto.ToString() + "</foto>";
                source += "</fotos></perturbia>";

                // Once the file is deleted, a failure in encryption or writing leaves no file, and
                // the readers then return their defaults.
                if (File.Exists(Path.Combine(path, xmlDoc))) File.Delete(Path.Combine(path, xmlDoc));

                StreamWriter w;
                w = File.CreateText(Path.Combine(path, xmlDoc));
                // WriteLine adds a line break after the ciphertext, and readers pass that text as
                // read to Decrypt.
                w.WriteLine(encriptar.Encrypt(source));
                w.Close();

                ret = true;
            }
            catch (Exception ex)
            {
                StreamWriter w;
                // This relative path resolves against the process's current directory, not against
                // path.
                w = File.AppendText("Error.log");
                w.WriteLine(ex.Message);

                w.Close();

                ret = false;
            }

            return ret;
        }
    }
}
