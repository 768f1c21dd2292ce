using System;
using System.Linq;
using ProcesaXML;

// Ejemplo de la librería: dotnet run --project example -- CARPETA [NIVEL IQ FOTO...]
string carpeta = args[0];
if (args.Length >= 3)
    Console.WriteLine("WriteGeneral: " + ReadWriteXML.WriteGeneral(int.Parse(args[1]), int.Parse(args[2]), args.Skip(3).Select(int.Parse).ToList(), carpeta));
Console.WriteLine("ReadNivel: " + ReadWriteXML.ReadNivel(carpeta));
Console.WriteLine("ReadIQ: " + ReadWriteXML.ReadIQ(carpeta));
Console.WriteLine(("ReadFotos: " + string.Join(",", ReadWriteXML.ReadFotos(carpeta))).TrimEnd());
