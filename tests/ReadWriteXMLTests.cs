/*
 * Checks that ReadWriteXML saves a level, an IQ and a photo list to sIGen.pgf in a folder and
 * reads them back. Each test starts from its own empty temporary folder.
 */
using System.Collections.Generic;
using System.IO;
using ProcesaXML;
using Xunit;

public class ReadWriteXMLTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh folder; the trailing
    /// separator lets paths be built by plain concatenation.
    /// </summary>
    private readonly string carpeta = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;

    [Fact]
    public void GuardaYLeeNivelIQYFotosCifrados()
    {
        Assert.True(ReadWriteXML.WriteGeneral(3, 120, new List<int> { 1, 4, 7 }, carpeta));

        Assert.Equal(3, ReadWriteXML.ReadNivel(carpeta));
        Assert.Equal(120, ReadWriteXML.ReadIQ(carpeta));
        Assert.Equal(new List<int> { 1, 4, 7 }, ReadWriteXML.ReadFotos(carpeta));
        // The saved file must not show the XML tag names, which proves its content is stored
        // ciphered.
        Assert.DoesNotContain("nivel", File.ReadAllText(carpeta + "sIGen.pgf"));
    }

    [Fact]
    public void UnaSegundaPartidaReemplazaLaPrimera()
    {
        ReadWriteXML.WriteGeneral(3, 120, new List<int> { 1, 4, 7 }, carpeta);
        Assert.True(ReadWriteXML.WriteGeneral(8, 95, new List<int>(), carpeta));

        Assert.Equal(8, ReadWriteXML.ReadNivel(carpeta));
        Assert.Equal(95, ReadWriteXML.ReadIQ(carpeta));
        Assert.Empty(ReadWriteXML.ReadFotos(carpeta));
    }

    /// <summary>
    /// The null case has no file at all, and the other case is plain XML that was never ciphered;
    /// both must read as 0 and an empty list.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("<perturbia><nivel>3</nivel><iq>120</iq><fotos /></perturbia>")]
    public void SinPartidaLegibleDevuelveLosValoresPorDefecto(string contenido)
    {
        if (contenido != null) File.WriteAllText(carpeta + "sIGen.pgf", contenido);

        Assert.Equal(0, ReadWriteXML.ReadNivel(carpeta));
        Assert.Equal(0, ReadWriteXML.ReadIQ(carpeta));
        Assert.Empty(ReadWriteXML.ReadFotos(carpeta));
    }

    [Fact]
    public void GuardaDentroDeUnaCarpetaSinSeparadorFinal()
    {
        string sinSeparador = carpeta.TrimEnd(Path.DirectorySeparatorChar);

        Assert.True(ReadWriteXML.WriteGeneral(5, 90, new List<int> { 2 }, sinSeparador));

        Assert.True(File.Exists(Path.Combine(sinSeparador, "sIGen.pgf")));
        Assert.Equal(5, ReadWriteXML.ReadNivel(sinSeparador));
    }

    [Fact]
    public void SinCarpetaDondeGuardarDevuelveFalse()
    {
        // A missing nested folder must give false, not an exception.
        Assert.False(ReadWriteXML.WriteGeneral(1, 100, new List<int> { 1 }, Path.Combine(carpeta, "no", "existe")));
    }
}
