using System;
using System.Data;
using System.IO;
using GalbeNor;
using Xunit;

namespace SYVITO.Tests.GalbeNor
{
    public class ZsmDataSetTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "galbenor-" + Guid.NewGuid().ToString("N"));

        public ZsmDataSetTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        private ZsmDataSet Nuevo(string dir)
        {
            Directory.CreateDirectory(dir);
            var ds = new ZsmDataSet(dir);
            Assert.Equal(LecturaDatosResult.NoExisteArchivo, ds.LeeXml());
            return ds;
        }

        private static void Rellena(ZsmDataSet ds, string nombre)
        {
            DataRow s = ds.Tables["sistemas"].NewRow();
            s["nombre"] = nombre; s["ip"] = "127.0.0.1"; s["usuario"] = "red"; s["password"] = "clave";
            ds.Tables["sistemas"].Rows.Add(s);
            DataRow g = ds.Tables["grupos"].NewRow();
            g["nombre"] = "Planta 1"; g["descripcion"] = ""; g["color"] = unchecked((int)0xFF00FF00);
            ds.Tables["grupos"].Rows.Add(g);
            ds.Tables["grupos_sistemas"].Rows.Add(null, s["id"], g["id"]);
            ds.Tables["zonas"].Rows.Add(null, s["id"], (short)3, "Pasillo");
            DataRow d = ds.Tables["directos"].NewRow();
            d["id_sistema"] = s["id"]; d["nombre"] = "Aviso"; d["zonas"] = (ushort)0x8001;
            ds.Tables["directos"].Rows.Add(d);
            ((ZsmDataSet.generalRow[])ds.general.Select(""))[0].password_general = "1234";
            ds.SetFlag(ZsmDataFlags.Password, true);
            ds.SetTutorial(ZsmDataTutoriales.Alarma, false);
            ds.AcceptChanges();
        }

        [Fact]
        public void GuardaXml_LeeXml_IdaYVuelta_EnLaCarpetaDada()
        {
            ZsmDataSet ds = Nuevo(_dir);
            Rellena(ds, "Recepción");
            int cambios = 0;
            ds.CambioDatos += () => cambios++;
            ds.GuardaXml();
            Assert.Equal(1, cambios);
            Assert.Equal(Path.Combine(_dir, "datos"), ds.PathArchivoBBDD);
            Assert.True(File.Exists(ds.PathArchivoBBDD));

            var leido = new ZsmDataSet(_dir);
            Assert.Equal(LecturaDatosResult.Ok, leido.LeeXml());
            DataRow s = leido.SistemaPorMAC("");
            short id = (short)s["id"];
            Assert.Equal("Recepción", new DataSistema(leido, id).Campos.Nombre);
            DataRow[] grupos = leido.GruposSistema(id, false);
            Assert.Equal("Planta 1", new DataGrupo(grupos[0]).Campos.Nombre);
            Assert.Empty(leido.GruposSistema(id, true));
            Assert.Single(leido.SistemasGrupo("Planta 1", false));
            Assert.Equal("Pasillo", leido.ZonasSistema(id)[3]);
            var directo = new DataDirecto(leido.Tables["directos"].Rows[0]);
            Assert.Equal("Aviso", directo.Campos.Nombre);
            Assert.True(directo.Campos.Zonas[0] && directo.Campos.Zonas[15] && !directo.Campos.Zonas[1]);

            var general = (ZsmDataSet.generalRow[])leido.general.Select("");
            Assert.Equal("1234", general[0].password_general);
            Assert.Equal((short)ZsmDataFlags.Password, general[0].flags);
            Assert.False(leido.GetTutorial(ZsmDataTutoriales.Alarma));
            Assert.True(leido.GetTutorial(ZsmDataTutoriales.Principal));

            // Un archivo que no se puede escribir no se da por guardado.
            Directory.Delete(_dir, true);
            Assert.ThrowsAny<IOException>(() => ds.GuardaXml());
            Directory.CreateDirectory(_dir);
        }

        [Fact]
        public void Backup_SeEncuentraYSeRestaura_YUnArchivoCualquieraNo()
        {
            ZsmDataSet origen = Nuevo(_dir);
            Rellena(origen, "Origen");
            string copia = Path.Combine(_dir, "copia.bsm");
            File.WriteAllBytes(copia, origen.GeneraBackup());
            origen.GuardaXml();
            string otro = Path.Combine(_dir, "otro.bsm");
            File.WriteAllText(otro, "no es una copia de seguridad");

            ZsmDataSet destino = Nuevo(Path.Combine(_dir, "destino"));
            Rellena(destino, "Destino");
            ZsmDataFile[] encontrados = destino.HayBackup(_dir);
            Assert.Equal(copia, Assert.Single(encontrados).Archivo);
            Assert.True((DateTime.Now - encontrados[0].Fecha).TotalMinutes < 5);

            Assert.False(destino.CargaBackup(otro));
            Assert.False(destino.CargaBackup(origen.PathArchivoBBDD));
            Assert.Equal("Destino", destino.Tables["sistemas"].Rows[0]["nombre"]);

            Assert.True(destino.CargaBackup(copia));
            Assert.Equal("Origen", Assert.Single(destino.Tables["sistemas"].Select())["nombre"]);
            Assert.Single(destino.Tables["directos"].Select());
            Assert.Equal("1234", ((ZsmDataSet.generalRow[])destino.general.Select(""))[0].password_general);
        }

        [Fact]
        public void Flags_EIdioma()
        {
            ZsmDataSet ds = Nuevo(_dir);
            ds.SetFlag(ZsmDataFlags.LogActivo, true);
            ds.SetFlag(ZsmDataFlags.LogUnico, true);
            ds.SetFlag(ZsmDataFlags.LogUnico, false);
            Assert.True(ds.GetFlag(ZsmDataFlags.LogActivo));
            Assert.False(ds.GetFlag(ZsmDataFlags.LogUnico));

            ds.SetIdioma(ZsmDataFlags.LangFra);
            Assert.Equal("fr", ds.GetIdioma());
            ds.SetIdioma(ZsmDataFlags.LangPor);
            Assert.Equal("pt", ds.GetIdioma());
            Assert.False(ds.GetFlag(ZsmDataFlags.LangFra));
            Assert.True(ds.GetFlag(ZsmDataFlags.LogActivo));

            Assert.Equal("en", ZsmDataSet.SeleccionarCulturaCorrecta("DE"));
            Assert.Equal("es", ZsmDataSet.SeleccionarCulturaCorrecta("ES"));
        }
    }
}
