/*
 * Holds an application's configuration in an in-memory DataSet and stores it as encrypted XML in
 * one file inside a data directory. The data covers systems, groups, the links between systems and
 * groups, per-system zones, "directos" entries and one general settings row. A constructor first
 * builds the schema (InicializaTablas) and then makes sure the directory exists. LeeXml loads the
 * file, or resets to empty tables plus one general row; GuardaXml writes it back, and both repair
 * flagged rows and raise CambioDatos. Backups are the same encrypted XML behind a 14-byte ASCII
 * timestamp, made by GeneraBackup, found by EsBackup/HayBackup and restored by CargaBackup. The
 * flag, tutorial and language accessors need exactly one general row.
 */
namespace GalbeNor
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Text;
    using System.Collections.Generic;
    
    
    public partial class ZsmDataSet : System.Data.DataSet
    {

        /// <summary>
        /// Backing delegate for CambioDatos. The synchronized accessors combine and remove handlers
        /// on it, and raise_CambioDatos invokes it.
        /// </summary>
        private ZsmDataEventHandler dt;

        /// <summary>
        /// Backing delegate for SobreescribirDatos, handled the same way as the CambioDatos
        /// delegate but carrying cancel arguments.
        /// </summary>
        private ZsmDataCancelEventHandler du;

        /// <summary>
        /// File name of the encrypted data file inside m_sAppPath; PathArchivoBBDD joins the two.
        /// </summary>
        private static String NombreArchivoBBDD = "datos";

        /// <summary>
        /// Format of the 14-character backup header: four year digits, then two digits each for
        /// month, day, 24-hour hour, minute and second. GeneraBackup writes it and EsBackup parses
        /// it, so changing it makes existing backup files unrecognisable.
        /// </summary>
        private static String FormatoCabeceraBackup = "yyyyMMddHHmmss";

        /// <summary>
        /// Data directory, set once in a constructor before InicializaVariables runs;
        /// PathArchivoBBDD is built from it.
        /// </summary>
        private String m_sAppPath;

        /// <summary>
        /// Table "sistemas": one row per system, keyed by an auto-increment short id, and the
        /// parent of both grupos_sistemas and zonas.
        /// </summary>
        private System.Data.DataTable tab_sistemas;

        private System.Data.DataColumn col_idSistema;

        private System.Data.DataColumn col_nombreSistema;

        /// <summary>
        /// Table "grupos": one row per group with a unique name, and the other parent of
        /// grupos_sistemas.
        /// </summary>
        private System.Data.DataTable tab_grupos;

        /// <summary>
        /// Table "grupos_sistemas": link rows pairing an id_sistema with an id_grupo, giving a
        /// many-to-many relation between systems and groups.
        /// </summary>
        private System.Data.DataTable tab_grupos_sistemas;

        private System.Data.DataColumn col_ip;

        private System.Data.DataColumn col_mac;

        private System.Data.DataColumn col_tipo;

        private System.Data.DataColumn col_puertoControl;

        private System.Data.DataColumn col_modoTransferencia;

        private System.Data.DataColumn col_nombreRed;

        private System.Data.DataColumn col_password;

        private System.Data.DataColumn col_idGrupo;

        private System.Data.DataColumn col_nombreGrupo;

        private System.Data.DataColumn col_descripcionGrupo;

        private System.Data.DataColumn col_idGruposSistemas;

        private System.Data.DataColumn col_idSistemaRelacion;

        private System.Data.DataColumn col_idGrupoRelacion;

        /// <summary>
        /// Column of the sistemas table, even though it is declared among the link-table columns.
        /// </summary>
        private System.Data.DataColumn col_puertoTFTP;

        private System.Data.DataColumn col_tiempoRespuesta;

        private System.Data.DataColumn col_autoinicio;

        private System.Data.DataColumn col_autoreconectar;

        private System.Data.DataColumn col_sincroniza;

        private System.Data.DataColumn col_autodetectado;

        private System.Data.DataColumn col_logAlarmas;

        private System.Data.DataColumn col_logMensajes;

        private System.Data.DataColumn col_logInstantaneos;

        /// <summary>
        /// Table "general", created as generalDataTable; the accessors below expect it to hold
        /// exactly one row.
        /// </summary>
        private System.Data.DataTable tab_general;
        
        private System.Data.DataColumn col_passwordGeneral;

        private System.Data.DataColumn col_flags;

        private System.Data.DataColumn col_tutoriales;
        
        /// <summary>
        /// Column of the grupos table, even though it is declared next to the general-table
        /// columns.
        /// </summary>
        private System.Data.DataColumn col_colorGrupo;

        /// <summary>
        /// Table "zonas": numbered, texted zones, each belonging to one system through id_sistema.
        /// </summary>
        private System.Data.DataTable tab_zonas;
        
        private System.Data.DataColumn col_idZona;
        
        private System.Data.DataColumn col_idSistemaZonas;

        private System.Data.DataColumn col_numeroZona;

        private System.Data.DataColumn col_textoZona;

        /// <summary>
        /// Table "directos": rows tied to a system by id_sistema, but with no relation or
        /// foreign-key constraint, so deleting a system leaves them in place.
        /// </summary>
        private System.Data.DataTable tab_directos;

        private System.Data.DataColumn col_idDirecto;

        private System.Data.DataColumn col_idSistemaDirectos;

        private System.Data.DataColumn col_nombreDirecto;

        private System.Data.DataColumn col_idArchivoDirecto;

        private System.Data.DataColumn col_zonasDirecto;

        private System.Data.DataColumn col_relesDirecto;

        private System.Data.DataColumn col_memoriaInternaDirecto;

        private System.Data.DataColumn col_hayLimiteAudio;

        private System.Data.DataColumn col_segundosLimiteAudio;

        /// <summary>
        /// Handler changes run under MethodImplOptions.Synchronized, which locks on this instance,
        /// so concurrent subscribe and unsubscribe calls do not lose each other's delegates.
        /// </summary>
        public event ZsmDataEventHandler CambioDatos
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dt = ((ZsmDataEventHandler)(System.Delegate.Combine(dt, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dt = ((ZsmDataEventHandler)(System.Delegate.Remove(dt, value)));
            }
        }

        /// <summary>
        /// Copies the delegate into a local first, so a handler removed on another thread between
        /// the null check and the call cannot leave a null to invoke.
        /// </summary>
        protected void raise_CambioDatos()
        {
            ZsmDataEventHandler e = dt;
            if ((e != null))
            {
                e();
            }
        }

        /// <summary>
        /// Event carrying ZsmDataCancelEventArgs, raised through raise_SobreescribirDatos with the
        /// same lock and copy pattern as CambioDatos.
        /// </summary>
        public event ZsmDataCancelEventHandler SobreescribirDatos
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                du = ((ZsmDataCancelEventHandler)(System.Delegate.Combine(du, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                du = ((ZsmDataCancelEventHandler)(System.Delegate.Remove(du, value)));
            }
        }

        protected void raise_SobreescribirDatos(ZsmDataCancelEventArgs value0)
        {
            ZsmDataCancelEventHandler e = du;
            if ((e != null))
            {
                e(value0);
            }
        }

        /// <summary>
        /// Machine-wide data location: a fixed subfolder of the common application data folder,
        /// shared by all users of the machine. The parameterless constructor uses it.
        /// </summary>
        public static String DefaultDataDir
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zsm1040Go");
            }
        }

        /// <summary>
        /// Full path of the encrypted data file. It is only meaningful after a constructor has set
        /// m_sAppPath.
        /// </summary>
        public String PathArchivoBBDD
        {
            get
            {
                return Path.Combine(m_sAppPath, NombreArchivoBBDD);
            }
        }

        /// <summary>
        /// Builds the schema before validating dirDatos, so if validation throws, the finally block
        /// disposes the partly built object and the exception still reaches the caller. A null
        /// argument gives ArgumentNullException and a non-existent directory gives
        /// ArgumentException, so InicializaVariables normally finds the directory already there.
        /// </summary>
        public ZsmDataSet(String dirDatos)
        {
            Boolean creado = false;
            try
            {
                this.InicializaTablas();
                if ((dirDatos == null))
                {
                    throw new ArgumentNullException();
                }
                if ((Directory.Exists(dirDatos) == false))
                {
                    throw new ArgumentException("El parametro no es un directorio");
                }
                this.m_sAppPath = dirDatos;
                this.InicializaVariables();
                // Set only after every step has succeeded; the finally block relies on it to tell
                // success from failure.
                creado = true;
            }
            finally
            {
                if ((creado == false))
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Uses DefaultDataDir, which may not exist yet; InicializaVariables then creates it. Any
        /// exception disposes this instance and is rethrown.
        /// </summary>
        public ZsmDataSet()
        {
            Boolean creado = false;
            try
            {
                this.InicializaTablas();
                this.m_sAppPath = DefaultDataDir;
                this.InicializaVariables();
                creado = true;
            }
            finally
            {
                if ((creado == false))
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted string literal in a
        /// DataTable.Select expression: a'b becomes a''b. Without this, a quote in a name would end
        /// the literal early. A null value is returned unchanged.
        /// </summary>
        private static String EscaparFiltro(String valor)
        {
            if ((valor == null))
            {
                return valor;
            }
            return valor.Replace("'", "''");
        }
        
        /// <summary>
        /// An empty name returns every group sorted by nombre, whatever inv is. Otherwise the first
        /// system whose nombre matches supplies the id for the short overload. The name must exist,
        /// because drfil[0] is read without checking the array length.
        /// </summary>
        public System.Data.DataRow[] GruposSistema(String nombreSistema, [MarshalAs(UnmanagedType.U1)] bool inv)
        {
            if ((nombreSistema != ""))
            {
				DataRow[] drfil = tab_sistemas.Select("nombre = '"+EscaparFiltro(nombreSistema)+"'");
                return this.GruposSistema(((short)(drfil[0]["id"])), inv);
            }
            return tab_grupos.Select("", "nombre");
        }
        
        /// <summary>
        /// With inv false, returns the groups linked to the system; with inv true, the groups not
        /// linked to it. Both are sorted by nombre. A negative id returns all groups when inv is
        /// false and none when it is true.
        /// </summary>
        public System.Data.DataRow[] GruposSistema(short idSistema, [MarshalAs(UnmanagedType.U1)] bool inv)
        {
            int[] elementosDistintos = null;
            if ((idSistema > -1))
            {
				DataRow[] drfilId = tab_grupos_sistemas.Select("id_sistema = "+idSistema);
                // The system has no link rows, so it belongs to no group: the result is empty, or
                // every group when inv is true.
                if ((drfilId.Length == 0))
                {
                    if ((inv == false))
                    {
                        return new System.Data.DataRow[0];
                    }
                    return tab_grupos.Select("", "nombre");
                }
                // Collects the group ids of the link rows, skipping ids the binary search finds
                // already present. A repeated id would only repeat a term in the filter and would
                // not change the selected rows.
                elementosDistintos = new int[0];
                for (int i = (drfilId.Length - 1); (i >= 0); i = (i - 1))
                {
                    if ((Array.BinarySearch<int>(elementosDistintos, ((short)(drfilId[i]["id_grupo"]))) < 0))
                    {
                        Array.Resize<int>(ref elementosDistintos, (elementosDistintos.Length + 1));
                        elementosDistintos[(elementosDistintos.Length - 1)] = ((short)(drfilId[i]["id_grupo"]));
                    }
                }
                if ((elementosDistintos.Length > 0))
                {
                    String filtro;
                    if ((inv == false))
                    {
                        // Builds the filter from the first collected id, then from the last id
                        // down to index 1. For ids {3, 5, 8} the filter is "id = 3 OR id = 8 OR id
                        // = 5".
                        filtro = ("id = " + elementosDistintos[0]);
                        for (int i = (elementosDistintos.Length - 1); (i >= 1); i = (i - 1))
                        {
                            filtro = (filtro + (" OR id = " + elementosDistintos[i]));
                        }
                    }
                    else
                    {
                        // The inverse filter chains exclusions with AND. For the same ids {3, 5,
                        // 8} it is "id <> 3 AND id <> 8 AND id <> 5", which keeps every group not
                        // linked to the system.
                        filtro = ("id <> " + elementosDistintos[0]);
                        for (int i = (elementosDistintos.Length - 1); (i >= 1); i = (i - 1))
                        {
                            filtro = (filtro + (" AND id <> " + elementosDistintos[i]));
                        }
                    }
                    return tab_grupos.Select(filtro, "nombre");
                }
                return new System.Data.DataRow[0];
            }
            // A negative id means no particular system.
            if ((inv == false))
            {
                return tab_grupos.Select("", "nombre");
            }
            return new System.Data.DataRow[0];
        }
        
        /// <summary>
        /// Mirror of GruposSistema(String): an empty name returns all systems sorted by nombre. A
        /// non-empty name must match a group, because drfil[0] is read unchecked.
        /// </summary>
        public System.Data.DataRow[] SistemasGrupo(String nombreGrupo, [MarshalAs(UnmanagedType.U1)] bool inv)
        {
            if ((nombreGrupo != ""))
            {
				DataRow[] drfil = tab_grupos.Select("nombre = '"+EscaparFiltro(nombreGrupo)+"'");
                return this.SistemasGrupo(((short)(drfil[0]["id"])), inv);
            }
            return tab_sistemas.Select("", "nombre");
        }
        
        /// <summary>
        /// Same scheme as GruposSistema(short) with the roles swapped: it reads id_sistema from the
        /// link rows whose id_grupo matches and filters the sistemas table. With inv false it
        /// returns the group's systems; with inv true, all other systems.
        /// </summary>
        public System.Data.DataRow[] SistemasGrupo(short idGrupo, [MarshalAs(UnmanagedType.U1)] bool inv)
        {
           int[] elementosDistintos = null;
            if ((idGrupo > -1))
            {
				DataRow[] drfilId = tab_grupos_sistemas.Select("id_grupo = "+idGrupo);
                if ((drfilId.Length == 0))
                {
                    if ((inv == false))
                    {
                        return new System.Data.DataRow[0];
                    }
                    return tab_sistemas.Select("", "nombre");
                }
                elementosDistintos = new int[0];
                for (int i = (drfilId.Length - 1); (i >= 0); i = (i - 1))
                {
                    if ((Array.BinarySearch<int>(elementosDistintos, ((short)(drfilId[i]["id_sistema"]))) < 0))
                    {
                        Array.Resize<int>(ref elementosDistintos, (elementosDistintos.Length + 1));
                        elementosDistintos[(elementosDistintos.Length - 1)] = ((short)(drfilId[i]["id_sistema"]));
                    }
                }
                if ((elementosDistintos.Length > 0))
                {
                    String filtro;
                    if ((inv == false))
                    {
                        // For collected system ids {2, 7} the filter is "id = 2 OR id = 7"; with
                        // inv true it is "id <> 2 AND id<> 7".
                        filtro = ("id = " + elementosDistintos[0]);
                        for (int i = (elementosDistintos.Length - 1); (i >= 1); i = (i - 1))
                        {
                            filtro = (filtro + (" OR id = " + elementosDistintos[i]));
                        }
                    }
                    else
                    {
                        filtro = ("id <> " + elementosDistintos[0]);
                        for (int i = (elementosDistintos.Length - 1); (i >= 1); i = (i - 1))
                        {
                            filtro = (filtro + (" AND id<> " + elementosDistintos[i]));
                        }
                    }
                    return tab_sistemas.Select(filtro, "nombre");
                }
                return new System.Data.DataRow[0];
            }
            // Unlike GruposSistema, a negative id returns every system for either value of inv.
            return tab_sistemas.Select("", "nombre");
        }
        
        /// <summary>
        /// Maps zone number to zone text for one system. Rows come sorted by numero, so they are
        /// inserted in ascending order. A system with no zones gives an empty dictionary. Two zones
        /// with the same numero for one system make Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<short,String> ZonasSistema(int idSistema)
        {
            Dictionary<short,String> elementos = new Dictionary<short,String>();
			DataRow[] filas = tab_zonas.Select("id_sistema = "+idSistema, "numero");
			for (int i = 0; i < filas.Length; ++i)
			{
				short num = (short)(filas[i]["numero"]);
                String desc = (String)(filas[i]["texto"]);
                elementos.Add(num, desc);
			}
			return elementos;
        }
        
        /// <summary>
        /// id is the primary key, so Select finds at most one row; null means no system has that
        /// id.
        /// </summary>
        public System.Data.DataRow SistemaPorId(short id)
        {
            DataRow[] filas = tab_sistemas.Select("id = "+id);
            if (filas.Length != 1)
            {
            	return null;
            }
            else
            {
            	return filas[0];
            }
        }
        
        /// <summary>
        /// mac is not unique in the schema, so when several systems share an address, the first row
        /// Select returns is used; null means no match.
        /// </summary>
        public System.Data.DataRow SistemaPorMAC(String mac)
        {
            DataRow[] filas = tab_sistemas.Select("mac = '"+EscaparFiltro(mac)+"'");
			if (filas.Length >= 1)
			{
				return filas[0];
			}
			else
			{
				return null;
			}
        }
        
        /// <summary>
        /// Creates the data directory only when it is missing, and calls
        /// FileAccessControl.AsegurarAccesoGlobalCarpeta only on a directory it has just created.
        /// An existing directory's permissions are not touched here.
        /// </summary>
        private void InicializaVariables()
        {
            String dir = m_sAppPath;
            if ((Directory.Exists(dir) == false))
            {
                Directory.CreateDirectory(m_sAppPath);
                FileAccessControl.AsegurarAccesoGlobalCarpeta(m_sAppPath);
            }
        }
        
        /// <summary>
        /// Creates every table and column object, then configures them between BeginInit and
        /// EndInit. The relations and foreign keys below name their tables ("sistemas", "grupos")
        /// before any TableName is assigned; the DataSet resolves those names when EndInit runs.
        /// Moving those steps outside the BeginInit/EndInit pair would make the name lookups fail.
        /// </summary>
        private void InicializaTablas()
        {
            this.tab_sistemas = new System.Data.DataTable();
            this.col_idSistema = new System.Data.DataColumn();
            this.col_nombreSistema = new System.Data.DataColumn();
            this.col_ip = new System.Data.DataColumn();
            this.col_mac = new System.Data.DataColumn();
            this.col_tipo = new System.Data.DataColumn();
            this.col_puertoControl = new System.Data.DataColumn();
            this.col_nombreRed = new System.Data.DataColumn();
            this.col_password = new System.Data.DataColumn();
            this.col_modoTransferencia = new System.Data.DataColumn();
            this.col_tiempoRespuesta = new System.Data.DataColumn();
            this.col_autoinicio = new System.Data.DataColumn();
            this.col_sincroniza = new System.Data.DataColumn();
            this.col_autodetectado = new System.Data.DataColumn();
            this.col_autoreconectar = new System.Data.DataColumn();
            this.col_logAlarmas = new System.Data.DataColumn();
            this.col_logMensajes = new System.Data.DataColumn();
            this.col_logInstantaneos = new System.Data.DataColumn();
            this.tab_grupos = new System.Data.DataTable();
            this.col_idGrupo = new System.Data.DataColumn();
            this.col_nombreGrupo = new System.Data.DataColumn();
            this.col_descripcionGrupo = new System.Data.DataColumn();
            this.tab_grupos_sistemas = new System.Data.DataTable();
            this.col_idGruposSistemas = new System.Data.DataColumn();
            this.col_idSistemaRelacion = new System.Data.DataColumn();
            this.col_idGrupoRelacion = new System.Data.DataColumn();
            this.col_puertoTFTP = new System.Data.DataColumn();
            this.tab_general = new generalDataTable();
            this.col_passwordGeneral = new System.Data.DataColumn();
            this.col_flags = new System.Data.DataColumn();
            this.col_tutoriales = new System.Data.DataColumn();
            this.col_colorGrupo = new System.Data.DataColumn();
            this.tab_zonas = new System.Data.DataTable();
            this.col_idZona = new System.Data.DataColumn();
            this.col_idSistemaZonas = new System.Data.DataColumn();
            this.col_numeroZona = new System.Data.DataColumn();
            this.col_textoZona = new System.Data.DataColumn();
            this.tab_directos = new System.Data.DataTable();
            this.col_idDirecto = new System.Data.DataColumn();
            this.col_idArchivoDirecto = new System.Data.DataColumn();
            this.col_memoriaInternaDirecto = new System.Data.DataColumn();
            this.col_zonasDirecto = new System.Data.DataColumn();
            this.col_relesDirecto = new System.Data.DataColumn();
            this.col_nombreDirecto = new System.Data.DataColumn();
            this.col_idSistemaDirectos = new System.Data.DataColumn();
            this.col_hayLimiteAudio = new System.Data.DataColumn();
            this.col_segundosLimiteAudio = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_sistemas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_grupos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_grupos_sistemas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_general)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_zonas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_directos)).BeginInit();
            this.DataSetName = "ZsmDataSet";
            // Relations are not nested, so GetXml writes each table's rows as sibling elements and
            // child rows do not sit inside their parents.
            System.Data.DataRelation relation1 = new DataRelation("RelacionSistema", "sistemas", "grupos_sistemas", new string[] {
                        "id"}, new string[] {
                        "id_sistema"}, false);
            System.Data.DataRelation relation2 = new DataRelation("RelacionGrupo", "grupos", "grupos_sistemas", new string[] {
                        "id"}, new string[] {
                        "id_grupo"}, false);

            
            System.Data.DataRelation relationZonasSistema = new DataRelation("RelacionZonas", "sistemas", "zonas", new string[] {
                        "id"}, new string[] {
                        "id_sistema"}, false);

            this.Relations.AddRange(new System.Data.DataRelation[] {
                        relation1,
                        relation2,
                        relationZonasSistema});
            this.Tables.AddRange(new System.Data.DataTable[] {
                        this.tab_sistemas,
                        this.tab_grupos,
                        this.tab_grupos_sistemas,
                        this.tab_general,
                        this.tab_zonas,
                        this.tab_directos});
            // The general table holds global settings. flags and tutoriales are short bit fields
            // read and written by GetFlag/SetFlag and GetTutorial/SetTutorial.
            this.tab_general.TableName = "general";
            this.tab_general.Columns.Add(this.col_passwordGeneral);
            this.tab_general.Columns.Add(this.col_flags);
            this.tab_general.Columns.Add(this.col_tutoriales);
            // No DataType is set, so the column is string-typed. A fresh row gets an empty string
            // rather than DBNull.
            this.col_passwordGeneral.AllowDBNull = true;
            this.col_passwordGeneral.AutoIncrement = false;
            this.col_passwordGeneral.ColumnName = "password_general";
            this.col_passwordGeneral.Caption = "Contraseña";
            this.col_passwordGeneral.DefaultValue = String.Empty;
            this.col_flags.AllowDBNull = false;
            this.col_flags.AutoIncrement = false;
            this.col_flags.ColumnName = "flags";
            this.col_flags.Caption = "Flags varios";
            this.col_flags.DataType = typeof(short);
            this.col_flags.DefaultValue = System.Convert.ToInt16(0);
            this.col_tutoriales.AllowDBNull = false;
            this.col_tutoriales.AutoIncrement = false;
            this.col_tutoriales.ColumnName = "tutoriales";
            this.col_tutoriales.Caption = "Tutoriales";
            this.col_tutoriales.DataType = typeof(short);
            // -1 as a short has every bit set, so in a freshly created general row every tutorial
            // bit reads as set until SetTutorial clears it. ResetTutorial restores this value.
            this.col_tutoriales.DefaultValue = System.Convert.ToInt16(-1);
            this.tab_sistemas.Columns.AddRange(new System.Data.DataColumn[] {
                        this.col_idSistema,
                        this.col_nombreSistema,
                        this.col_ip,
                        this.col_mac,
                        this.col_puertoControl,
                        this.col_nombreRed,
                        this.col_password,
                        this.col_puertoTFTP,
                        this.col_tiempoRespuesta,
                        this.col_autoinicio,
                        this.col_sincroniza,
                        this.col_autodetectado,
                        this.col_autoreconectar,
                        this.col_logAlarmas,
                        this.col_logMensajes,
                        this.col_logInstantaneos,
                        this.col_modoTransferencia,
                        this.col_tipo});
            // The unique constraint on id is flagged as the primary key, and PrimaryKey below
            // points at the same column.
            this.tab_sistemas.Constraints.AddRange(new System.Data.Constraint[] {
                        new UniqueConstraint("Constraint1", new string[] {
                                "id"}, true)});
            this.tab_sistemas.PrimaryKey = new System.Data.DataColumn[] {
                        this.col_idSistema};
            this.tab_sistemas.TableName = "sistemas";
            this.col_idSistema.AllowDBNull = false;
            // An auto-increment short id with the default seed 0 and step 1: new systems get 0, 1,
            // 2 and so on in this instance.
            this.col_idSistema.AutoIncrement = true;
            this.col_idSistema.Caption = "ID";
            this.col_idSistema.ColumnName = "id";
            this.col_idSistema.DataType = typeof(short);
            this.col_nombreSistema.AllowDBNull = false;
            this.col_nombreSistema.Caption = "Nombre";
            this.col_nombreSistema.ColumnName = "nombre";
            this.col_nombreSistema.DefaultValue = String.Empty;
            // ip, usuario and password are non-null and have no default, so a new sistemas row
            // must get all three before it is added, or the add fails with a null-value error.
            this.col_ip.AllowDBNull = false;
            this.col_ip.Caption = "IP";
            this.col_ip.ColumnName = "ip";
            this.col_mac.AllowDBNull = false;
            this.col_mac.Caption = "MAC";
            this.col_mac.ColumnName = "mac";
            this.col_mac.DefaultValue = String.Empty;
            this.col_tipo.AllowDBNull = false;
            this.col_tipo.Caption = "Tipo";
            this.col_tipo.ColumnName = "tipo";
            this.col_tipo.DataType = typeof(int);
            this.col_tipo.DefaultValue = System.Convert.ToInt32(1);
            this.col_puertoControl.AllowDBNull = true;
            this.col_puertoControl.Caption = "Puerto de control";
            this.col_puertoControl.ColumnName = "puerto_control";
            this.col_puertoControl.DataType = typeof(short);
            this.col_puertoControl.DefaultValue = System.Convert.ToInt16(0);
            this.col_modoTransferencia.AllowDBNull = true;
            this.col_modoTransferencia.Caption = "Modo transferencia";
            this.col_modoTransferencia.ColumnName = "modo_transferencia";
            this.col_modoTransferencia.DataType = typeof(int);
            this.col_modoTransferencia.DefaultValue = System.Convert.ToInt32(1);
            this.col_puertoTFTP.AllowDBNull = false;
            this.col_puertoTFTP.Caption = "Puerto TFTP";
            this.col_puertoTFTP.ColumnName = "puerto_tftp";
            this.col_puertoTFTP.DataType = typeof(short);
            this.col_puertoTFTP.DefaultValue = System.Convert.ToInt16(0);
            // The column is stored as "usuario", and that name, not the field name, is what
            // filters and the XML use.
            this.col_nombreRed.AllowDBNull = false;
            this.col_nombreRed.Caption = "Usuario";
            this.col_nombreRed.ColumnName = "usuario";
            this.col_password.AllowDBNull = false;
            this.col_password.Caption = "Contraseña";
            this.col_password.ColumnName = "password";
            this.col_tiempoRespuesta.AllowDBNull = false;
            this.col_tiempoRespuesta.Caption = "Tiempo de respuesta";
            this.col_tiempoRespuesta.ColumnName = "tiempo_respuesta";
            this.col_tiempoRespuesta.DataType = typeof(short);
            // A new system gets a tiempo_respuesta of 10 unless it is set explicitly.
            this.col_tiempoRespuesta.DefaultValue = System.Convert.ToInt16(10);
            this.col_autoinicio.AllowDBNull = false;
            this.col_autoinicio.Caption = "Autoinicio";
            this.col_autoinicio.ColumnName = "autoinicio";
            this.col_autoinicio.DataType = typeof(bool);
            this.col_autoinicio.DefaultValue = (bool)false;
            this.col_autoreconectar.AllowDBNull = false;
            this.col_autoreconectar.Caption = "Autoreconectar";
            this.col_autoreconectar.ColumnName = "autoreconectar";
            this.col_autoreconectar.DataType = typeof(bool);
            this.col_autoreconectar.DefaultValue = (bool)false;
            this.col_sincroniza.AllowDBNull = false;
            this.col_sincroniza.Caption = "Sincroniza al inicio";
            this.col_sincroniza.ColumnName = "sincroniza";
            this.col_sincroniza.DataType = typeof(bool);
            this.col_sincroniza.DefaultValue = (bool)false;
            this.col_autodetectado.AllowDBNull = false;
            this.col_autodetectado.Caption = "Autodetectado";
            this.col_autodetectado.ColumnName = "autodetectado";
            this.col_autodetectado.DataType = typeof(bool);
            this.col_autodetectado.DefaultValue = (bool)false;
            this.col_logAlarmas.AllowDBNull = false;
            this.col_logAlarmas.Caption = "LogAlarmas";
            this.col_logAlarmas.ColumnName = "log_alarmas";
            this.col_logAlarmas.DataType = typeof(bool);
            // Alarm and message logging default to on; instant logging defaults to off.
            this.col_logAlarmas.DefaultValue = (bool)true;
            this.col_logMensajes.AllowDBNull = false;
            this.col_logMensajes.Caption = "LogMensajes";
            this.col_logMensajes.ColumnName = "log_mensajes";
            this.col_logMensajes.DataType = typeof(bool);
            this.col_logMensajes.DefaultValue = (bool)true;
            this.col_logInstantaneos.AllowDBNull = false;
            this.col_logInstantaneos.Caption = "LogInstantaneos";
            this.col_logInstantaneos.ColumnName = "log_instantaneos";
            this.col_logInstantaneos.DataType = typeof(bool);
            this.col_logInstantaneos.DefaultValue = (bool)false;
            this.tab_zonas.Columns.AddRange(new System.Data.DataColumn[] {
                        this.col_idZona,
                        this.col_idSistemaZonas,
                        this.col_numeroZona,
                        this.col_textoZona});
            // Cascade on update and delete: deleting a system or changing its id also deletes or
            // updates its zones. AcceptRejectRule.None means AcceptChanges and RejectChanges on a
            // system are not passed on to its zones.
            this.tab_zonas.Constraints.AddRange(new System.Data.Constraint[] {
                            new UniqueConstraint("Constraint1", new string[] {
                                    "id"}, true),
                            new ForeignKeyConstraint("RelacionZonas", "sistemas", new string[] {
                                    "id"}, new string[] {
                                    "id_sistema"}, System.Data.AcceptRejectRule.None, System.Data.Rule.Cascade, System.Data.Rule.Cascade)});
            this.tab_zonas.PrimaryKey = new System.Data.DataColumn[] {
                        this.col_idZona};
            this.tab_zonas.TableName = "zonas";
            this.col_idZona.AllowDBNull = false;
            this.col_idZona.AutoIncrement = true;
            this.col_idZona.Caption = "ID";
            this.col_idZona.ColumnName = "id";
            // Zone ids are int, while the other tables use short ids.
            this.col_idZona.DataType = typeof(int);
            this.col_idSistemaZonas.AllowDBNull = false;
            this.col_idSistemaZonas.Caption = "ID Sistema";
            this.col_idSistemaZonas.ColumnName = "id_sistema";
            this.col_idSistemaZonas.DataType = typeof(short);
            this.col_numeroZona.AllowDBNull = false;
            this.col_numeroZona.Caption = "Numero";
            this.col_numeroZona.ColumnName = "numero";
            this.col_numeroZona.DataType = typeof(short);
            this.col_textoZona.AllowDBNull = false;
            this.col_textoZona.Caption = "Texto";
            this.col_textoZona.ColumnName = "texto";
            this.col_textoZona.DataType = typeof(string);
            this.col_textoZona.DefaultValue = String.Empty;
            this.tab_grupos.Columns.AddRange(new System.Data.DataColumn[] {
                        this.col_idGrupo,
                        this.col_nombreGrupo,
                        this.col_descripcionGrupo,
                        this.col_colorGrupo});
            this.tab_grupos.Constraints.AddRange(new System.Data.Constraint[] {
                        new UniqueConstraint("Constraint1", new string[] {
                                "id"}, true)});
            this.tab_grupos.PrimaryKey = new System.Data.DataColumn[] {
                        this.col_idGrupo};
            this.tab_grupos.TableName = "grupos";
            this.col_idGrupo.AllowDBNull = false;
            this.col_idGrupo.AutoIncrement = true;
            this.col_idGrupo.Caption = "ID";
            this.col_idGrupo.ColumnName = "id";
            this.col_idGrupo.DataType = typeof(short);
            this.col_nombreGrupo.AllowDBNull = false;
            // Group names must be unique, so adding a duplicate name throws a constraint error.
            // System names carry no such constraint.
            this.col_nombreGrupo.Unique = true;
            this.col_nombreGrupo.Caption = "nombre";
            this.col_nombreGrupo.ColumnName = "nombre";
            // descripcion and color keep the default AllowDBNull of true, so groups may leave them
            // null.
            this.col_descripcionGrupo.Caption = "Descripción";
            this.col_descripcionGrupo.ColumnName = "descripcion";
            this.col_colorGrupo.Caption = "Color";
            this.col_colorGrupo.ColumnName = "color";
            this.col_colorGrupo.DataType = typeof(int);
            this.col_colorGrupo.DefaultValue = System.Convert.ToInt32(0);
            this.tab_grupos_sistemas.Columns.AddRange(new System.Data.DataColumn[] {
                        this.col_idGruposSistemas,
                        this.col_idSistemaRelacion,
                        this.col_idGrupoRelacion});
            // Link rows cascade from both parents: deleting a system or a group also deletes every
            // link row that points at it.
            this.tab_grupos_sistemas.Constraints.AddRange(new System.Data.Constraint[] {
                        new UniqueConstraint("Constraint1", new string[] {
                                "id"}, true),
                        new ForeignKeyConstraint("RelacionSistema", "sistemas", new string[] {
                                "id"}, new string[] {
                                "id_sistema"}, System.Data.AcceptRejectRule.None, System.Data.Rule.Cascade, System.Data.Rule.Cascade),
                        new ForeignKeyConstraint("RelacionGrupo", "grupos", new string[] {
                                "id"}, new string[] {
                                "id_grupo"}, System.Data.AcceptRejectRule.None, System.Data.Rule.Cascade, System.Data.Rule.Cascade)});
            this.tab_grupos_sistemas.PrimaryKey = new System.Data.DataColumn[] {
                        this.col_idGruposSistemas};
            this.tab_grupos_sistemas.TableName = "grupos_sistemas";
            this.col_idGruposSistemas.AllowDBNull = false;
            this.col_idGruposSistemas.AutoIncrement = true;
            this.col_idGruposSistemas.Caption = "ID";
            this.col_idGruposSistemas.ColumnName = "id";
            this.col_idGruposSistemas.DataType = typeof(short);
            this.col_idSistemaRelacion.AllowDBNull = false;
            this.col_idSistemaRelacion.Caption = "ID sistema";
            this.col_idSistemaRelacion.ColumnName = "id_sistema";
            this.col_idSistemaRelacion.DataType = typeof(short);
            this.col_idGrupoRelacion.AllowDBNull = false;
            this.col_idGrupoRelacion.Caption = "ID Grupo";
            this.col_idGrupoRelacion.ColumnName = "id_grupo";
            this.col_idGrupoRelacion.DataType = typeof(short);
            this.tab_directos.Columns.AddRange(new System.Data.DataColumn[] {
                        this.col_idDirecto,
                        this.col_idSistemaDirectos,
                        this.col_idArchivoDirecto,
                        this.col_memoriaInternaDirecto,
                        this.col_zonasDirecto,
                        this.col_relesDirecto,
                        this.col_nombreDirecto,
                        this.col_hayLimiteAudio,
                        this.col_segundosLimiteAudio,
            });
            // directos has a primary key but no relation, so nothing cascades into it.
            this.tab_directos.PrimaryKey = new System.Data.DataColumn[] {
                        this.col_idDirecto};
            this.tab_directos.TableName = "directos";
            this.col_idDirecto.AllowDBNull = false;
            this.col_idDirecto.AutoIncrement = true;
            this.col_idDirecto.Caption = "ID Directo";
            this.col_idDirecto.ColumnName = "id";
            this.col_idDirecto.DataType = typeof(short);
            this.col_idArchivoDirecto.AllowDBNull = false;
            this.col_idArchivoDirecto.Caption = "ID Archivo";
            this.col_idArchivoDirecto.ColumnName = "id_archivo";
            this.col_idArchivoDirecto.DataType = typeof(short);
            // id_archivo defaults to -1 for new rows.
            this.col_idArchivoDirecto.DefaultValue = System.Convert.ToInt16(-1);
            this.col_memoriaInternaDirecto.AllowDBNull = false;
            this.col_memoriaInternaDirecto.Caption = "Memoria interna";
            this.col_memoriaInternaDirecto.ColumnName = "memoria_interna";
            this.col_memoriaInternaDirecto.DataType = typeof(bool);
            this.col_memoriaInternaDirecto.DefaultValue = (bool)true;
            this.col_zonasDirecto.AllowDBNull = false;
            this.col_zonasDirecto.Caption = "Zonas";
            this.col_zonasDirecto.ColumnName = "zonas";
            // zonas and reles are unsigned 16-bit columns that default to 0.
            this.col_zonasDirecto.DataType = typeof(ushort);
            this.col_zonasDirecto.DefaultValue = System.Convert.ToUInt16(0);
            this.col_relesDirecto.AllowDBNull = false;
            this.col_relesDirecto.Caption = "Reles";
            this.col_relesDirecto.ColumnName = "reles";
            this.col_relesDirecto.DataType = typeof(ushort);
            this.col_relesDirecto.DefaultValue = System.Convert.ToUInt16(0);
            this.col_nombreDirecto.AllowDBNull = false;
            this.col_nombreDirecto.Caption = "Nombre";
            this.col_nombreDirecto.ColumnName = "nombre";
            this.col_nombreDirecto.DataType = typeof(string);
            this.col_nombreDirecto.DefaultValue = String.Empty;
            this.col_idSistemaDirectos.AllowDBNull = false;
            this.col_idSistemaDirectos.Caption = "ID Sistema";
            this.col_idSistemaDirectos.ColumnName = "id_sistema";
            this.col_idSistemaDirectos.DataType = typeof(short);
            // The int literal -1 is converted to the column's short type, because DataType is set
            // before DefaultValue.
            this.col_idSistemaDirectos.DefaultValue = -1;
            this.col_hayLimiteAudio.AllowDBNull = false;
            this.col_hayLimiteAudio.Caption = "Hay limite audio";
            this.col_hayLimiteAudio.ColumnName = "hay_limite_audio";
            this.col_hayLimiteAudio.DataType = typeof(bool);
            this.col_hayLimiteAudio.DefaultValue = (bool)false;
            this.col_segundosLimiteAudio.AllowDBNull = false;
            this.col_segundosLimiteAudio.Caption = "Segundos limite audio";
            this.col_segundosLimiteAudio.ColumnName = "segundos_limite_audio";
            this.col_segundosLimiteAudio.DataType = typeof(int);
            this.col_segundosLimiteAudio.DefaultValue = 0;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_sistemas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_grupos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_grupos_sistemas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_general)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_zonas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_directos)).EndInit();
        }
        
        /// <summary>
        /// Encodes the XML text as UTF-16 and encrypts it with Rijndael under a fixed key and IV,
        /// using the algorithm's default mode and padding. DesencriptaConfiguracion uses the same
        /// key and IV, so each must change together with the other or saved files and backups stop
        /// decrypting. A CryptographicException yields null, which both callers turn into an
        /// exception. Other exceptions propagate.
        /// </summary>
        private Byte[] EncriptaConfiguracion(String textoXml)
        {
            Byte[] textoEncriptado = null;
            try
            {
                Byte[] textoNoEncriptado = System.Text.Encoding.Unicode.GetBytes(textoXml);
                MemoryStream memoryStreamCrypto = new MemoryStream();
                Rijndael rijndael = Rijndael.Create();
                Byte[] K = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_0123456789ABCDEF");
                rijndael.Key = K;
                Byte[] IV = System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER_0");
                rijndael.IV = IV;
                CryptoStream cryptoStream = new CryptoStream(memoryStreamCrypto, rijndael.CreateEncryptor(rijndael.Key, rijndael.IV), System.Security.Cryptography.CryptoStreamMode.Write);
                cryptoStream.Write(textoNoEncriptado, 0, textoNoEncriptado.Length);
                // Closing the CryptoStream writes the final padded block. ToArray has to come
                // after Close, or the last block would be missing from the output.
                cryptoStream.Close();
                textoEncriptado = memoryStreamCrypto.ToArray();
                memoryStreamCrypto.Close();
            }

            catch(CryptographicException)
            {
                textoEncriptado = null;
            }

            return textoEncriptado;
        }
        
        /// <summary>
        /// Reverses EncriptaConfiguracion and decodes the result as UTF-16. Any failure while
        /// writing or closing the decrypting stream, including a padding error from a wrong or
        /// damaged input, is caught inside and leaves the result as the empty string. Null is
        /// returned only when a CryptographicException escapes from the setup steps.
        /// </summary>
        private String DesencriptaConfiguracion(Byte[] textoEncriptado)
        {
            String textoXml = "";
            try
            {
                MemoryStream memoryStreamCrypto = new MemoryStream();
                Rijndael rijndael = Rijndael.Create();
                Byte[] K = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_0123456789ABCDEF");
                rijndael.Key = K;
                Byte[] IV = System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER_0");
                rijndael.IV = IV;
                CryptoStream cryptoStream = new CryptoStream(memoryStreamCrypto, rijndael.CreateDecryptor(rijndael.Key, rijndael.IV), System.Security.Cryptography.CryptoStreamMode.Write);
                try
                {
                    cryptoStream.Write(textoEncriptado, 0, textoEncriptado.Length);
                    cryptoStream.Close();
                    // Decodes as UTF-16 to match Encoding.Unicode on the encrypting side.
                    textoXml = System.Text.Encoding.Unicode.GetString(memoryStreamCrypto.ToArray());
                }
                catch (Exception)
                { 
                }
                finally
                {
                    memoryStreamCrypto.Close();
                }
            }

            catch(CryptographicException)
            {
                textoXml = null;
            }
            return textoXml;
        }
        
        /// <summary>
        /// Repairs rows that carry row errors, walking each table from the last row to the first so
        /// that RemoveAt does not shift rows not yet visited. In sistemas and grupos, an error on
        /// id deletes the row, and an error on nombre appends a suffix. In grupos_sistemas, only
        /// rows with an id error are deleted. Each fix calls AcceptChanges on the whole DataSet,
        /// which commits every pending change in all tables, not only this row.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool LimpiaErrores()
        {
            int nfila;
            bool err = false;
            if (this.HasErrors)
            {
                for (int i = (this.tab_sistemas.Rows.Count - 1); (i >= 0); i = (i - 1))
                {
                    // nfila restarts at 1 for each row, so a renamed row gets "_1": a row named
                    // Sala becomes Sala_1.
                    nfila = 1;
                    if (this.tab_sistemas.Rows[i].HasErrors)
                    {
                        DataColumn[] columnasFallidas = this.tab_sistemas.Rows[i].GetColumnsInError();
                        for (int j = (columnasFallidas.Length - 1); (j >= 0); j = (j - 1))
                        {
                            if ((columnasFallidas[j].ColumnName == "id"))
                            {
                                this.tab_sistemas.Rows.RemoveAt(i);
                                this.AcceptChanges();
                                // The row is gone, so its other failed columns are not looked at.
                                break;
                            }
                            else
                            {
                                if ((columnasFallidas[j].ColumnName == "nombre"))
                                {
                                    DataRow drfil = this.tab_sistemas.Rows[i];
                                    drfil["nombre"] = (drfil["nombre"] + ("_" + nfila));
                                    this.AcceptChanges();
                                    nfila = (nfila + 1);
                                }
                            }
                        }

                    }
                }
                for (int i = (this.tab_grupos.Rows.Count - 1); (i >= 0); i = (i - 1))
                {
                    nfila = 1;
                    if (this.tab_grupos.Rows[i].HasErrors)
                    {
                        DataColumn[] columnasFallidas = this.tab_grupos.Rows[i].GetColumnsInError();
                        for (int j = (columnasFallidas.Length - 1); (j >= 0); j = (j - 1))
                        {
                            if ((columnasFallidas[j].ColumnName == "id"))
                            {
                                this.tab_grupos.Rows.RemoveAt(i);
                                this.AcceptChanges();
                                break;
                            }
                            else
                            {
                                if ((columnasFallidas[j].ColumnName == "nombre"))
                                {
                                    DataRow drfil = this.tab_grupos.Rows[i];
                                    drfil["nombre"] = (drfil["nombre"] + ("_" + nfila));
                                    this.AcceptChanges();
                                    nfila = (nfila + 1);
                                }
                            }
                        }
                    }
                }
                // The return value is true only when the link table had errors; errors limited to
                // sistemas or grupos still return false.
                if (this.tab_grupos_sistemas.HasErrors)
                {
                    err = true;
                    for (int i = (this.tab_grupos_sistemas.Rows.Count - 1); (i >= 0); i = (i - 1))
                    {
                        if (this.tab_grupos_sistemas.Rows[i].HasErrors)
                        {
                            err = true;
                            DataColumn[] columnasFallidas = this.tab_grupos_sistemas.Rows[i].GetColumnsInError();
                            for (int j = (columnasFallidas.Length - 1); (j >= 0); j = (j - 1))
                            {
                                if ((columnasFallidas[j].ColumnName == "id"))
                                {
                                    this.tab_grupos_sistemas.Rows.RemoveAt(i);
                                    this.AcceptChanges();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return err;
        }
        
        /// <summary>
        /// Single point from which GuardaXml, LeeXml and CargaBackup raise CambioDatos.
        /// </summary>
        private void OnCambioDatos()
        {
            this.raise_CambioDatos();
        }
        
        /// <summary>
        /// Leaves the general table with exactly one row. It removes every row after the first,
        /// keeping the first, and if the table is empty it adds a new row with the defaults: flags
        /// 0, tutoriales -1, and an empty password_general. The flag, tutorial and language
        /// accessors throw unless this invariant holds.
        /// </summary>
        private void AsegurarIntegridadTableGeneral()
        {
            int i = (this.tab_general.Rows.Count - 1);
            for (; (i >= 1); i = (i - 1))
            {
                this.tab_general.Rows.RemoveAt(i);
            }

            if ((this.tab_general.Rows.Count == 0))
            {
                DataRow fila = this.tab_general.NewRow();
                this.tab_general.Rows.Add(fila);
            }
        }
        
        /// <summary>
        /// Encrypts the XML and replaces the whole data file. When encryption returns null, it
        /// throws before opening the file, so the previous file stays as it was. After writing,
        /// FileAccessControl.AsegurarAccesoGlobalArchivo is called on the file.
        /// </summary>
        private void GuardarStringEnArchivoBBDD(String bytes)
        {
            byte[] bytesEncriptados = this.EncriptaConfiguracion(bytes);

            if ((bytesEncriptados == null))
            {
                throw new CryptographicException("Los datos no se han encriptado");
            }
            File.WriteAllBytes(this.PathArchivoBBDD, bytesEncriptados);
            FileAccessControl.AsegurarAccesoGlobalArchivo(this.PathArchivoBBDD);
            return;
        }
        
        /// <summary>
        /// Reads the whole file. A missing or unreadable file throws here, as does a null result
        /// from decryption, because it reaches the StringReader constructor. LeeXml turns these
        /// into ArchivoCorrupto.
        /// </summary>
        private StringReader LeerStringDeArchivoBBDD()
        {
            byte[] bytesEncriptados = File.ReadAllBytes(this.PathArchivoBBDD);
            return (new StringReader(this.DesencriptaConfiguracion(bytesEncriptados)));
        }

        /// <summary>
        /// The reader refuses any DOCTYPE, throwing XmlException, and has no resolver, so no
        /// external entity or schema is fetched. It skips insignificant whitespace. Both loading
        /// paths read through it.
        /// </summary>
        private static XmlReader CrearLectorXmlSeguro(TextReader reader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            return XmlReader.Create(reader, settings);
        }
        
        /// <summary>
        /// Order matters: flagged rows are repaired before GetXml captures the data, and
        /// CambioDatos fires only after the file has been written. On any exception the message
        /// goes to the console and the original exception is rethrown with its stack trace intact.
        /// </summary>
        public void GuardaXml()
        {
            try
            {
                this.LimpiaErrores();
                this.GuardarStringEnArchivoBBDD(this.GetXml());
                this.OnCambioDatos();
            }
            catch (Exception exc)
            {     
                Console.Write(exc.Message);
                throw;
            }
        }
        
        /// <summary>
        /// When the file exists, ReadXml adds its rows to the current tables, which are not cleared
        /// first. Any exception while reading or parsing returns ArchivoCorrupto at once: no
        /// repair, no general-row fix-up and no event, and the tables may hold a partial load.
        /// Without a file, the tables are reset to one default general row and NoExisteArchivo is
        /// returned; no file is written.
        /// </summary>
        public LecturaDatosResult LeeXml()
        {
            if (File.Exists(this.PathArchivoBBDD))
            {
                try
                {
                    using (StringReader reader = this.LeerStringDeArchivoBBDD())
                    using (XmlReader xmlReader = CrearLectorXmlSeguro(reader))
                    {
                        base.ReadXml(xmlReader);
                    }
                }
                catch(Exception)
                {			        
                    return (LecturaDatosResult.ArchivoCorrupto);
                }
                // After a successful read, damaged rows are repaired and the single general row is
                // guaranteed before listeners are told.
                this.LimpiaErrores();
                this.AsegurarIntegridadTableGeneral();
                this.OnCambioDatos();
                return (LecturaDatosResult.Ok);
            }
            else
            {
                this.InicializarDataSet();
                // InicializarDataSet has already ensured the general row; repeating the call here
                // changes nothing.
                this.LimpiaErrores();
                this.AsegurarIntegridadTableGeneral();
                this.OnCambioDatos();
                return (LecturaDatosResult.NoExisteArchivo);
            }
        }
        
        /// <summary>
        /// Scans only the top level of pathEscaneo, not subfolders. Each file is opened so its
        /// header can be checked, and every file that passes EsBackup becomes a ZsmDataFile with
        /// its path and header date. A folder that cannot be listed for lack of permission gives an
        /// empty array; other errors, such as a missing folder, propagate. Iterating backwards
        /// appends results in the reverse of GetFiles order.
        /// </summary>
        public ZsmDataFile[] HayBackup(String pathEscaneo)
        {
            ZsmDataFile[] archivos = new ZsmDataFile[0];
            String[] archivosDetectados = null;
            try
            {
                archivosDetectados = Directory.GetFiles(pathEscaneo);
            }
            catch (UnauthorizedAccessException)
            {
                archivosDetectados = new String[0];
            }

            for (int i = (archivosDetectados.Length - 1); (i >= 0); i = (i - 1))
            {
                System.ValueType miembroDelXML;
                // Receives a boxed DateTime for a backup, or null for any other file.
                miembroDelXML = this.EsBackup(archivosDetectados[i]);
                if ((miembroDelXML != null))
                {
                    ZsmDataFile dataFile = new ZsmDataFile(archivosDetectados[i], miembroDelXML);
                    Array.Resize<ZsmDataFile>(ref archivos, (archivos.Length + 1));
                    archivos[(archivos.Length - 1)] = dataFile;
                }
            }
            return (archivos);
        }
        
        /// <summary>
        /// Una copia de seguridad (.bsm) empieza con una cabecera de 14 bytes: la fecha de la copia
        /// en ASCII, "yyyyMMddHHmmss". Devuelve esa fecha (DateTime) o null si no es una copia.
        /// </summary>
        public System.ValueType EsBackup(String archivo)
        {
            // Reads exactly the 14 header bytes. A file shorter than 14 bytes fails the length
            // check and is not a backup.
            byte[] cabecera = new byte[14];
            try
            {
                using (FileStream fs = File.OpenRead(archivo))
                {
                    if ((fs.Read(cabecera, 0, cabecera.Length) != cabecera.Length))
                    {
                        return null;
                    }
                }
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            DateTime fecha;
            // Parsing is exact and culture-invariant, so the header must be 14 digits forming a
            // valid date and time. Only the header decides: the file name and extension are not
            // checked.
            if (DateTime.TryParseExact(Encoding.ASCII.GetString(cabecera), FormatoCabeceraBackup, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out fecha))
            {
                return fecha;
            }
            return null;
        }

        /// <summary>
        /// Contenido de una copia de seguridad de los datos actuales: cabecera (fecha actual)
        /// seguida de los datos encriptados, tal como los lee CargaBackup.
        /// </summary>
        public Byte[] GeneraBackup()
        {
            // Local time, formatted with the invariant culture, gives 14 ASCII digits and so 14
            // bytes.
            byte[] cabecera = Encoding.ASCII.GetBytes(DateTime.Now.ToString(FormatoCabeceraBackup, System.Globalization.CultureInfo.InvariantCulture));
            // The data is encrypted as it stands; unlike GuardaXml, LimpiaErrores is not run
            // first.
            byte[] bytesEncriptados = this.EncriptaConfiguracion(this.GetXml());
            if ((bytesEncriptados == null))
            {
                throw new CryptographicException("Los datos no se han encriptado");
            }
            // Layout: the 14 header bytes followed by the N encrypted bytes, 14 + N bytes in
            // total. CargaBackup strips exactly those 14 bytes.
            byte[] contenido = new byte[(cabecera.Length + bytesEncriptados.Length)];
            Array.Copy(cabecera, 0, contenido, 0, cabecera.Length);
            Array.Copy(bytesEncriptados, 0, contenido, cabecera.Length, bytesEncriptados.Length);
            return contenido;
        }

        /// <summary>
        /// Returns false when the file is missing or its header does not parse, and true after a
        /// successful load. Once the file has passed the header check, every table is emptied
        /// before the data is read. If decryption or parsing then fails, the tables are emptied
        /// again, the general row included, and a bare XmlException is thrown, so the previous data
        /// is lost.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CargaBackup(String archivo)
        {
            if ((!System.IO.File.Exists(archivo)))
            {
                return false;
            }
            if ((EsBackup(archivo) != null))
            {
                try
                {
                    byte[] contenidoFichero = System.IO.File.ReadAllBytes(archivo);
                    // EsBackup has already confirmed at least 14 bytes, so n is zero or more.
                    int n = contenidoFichero.Length - 14;
                    byte[] content = new byte[n];

                    Array.Copy(contenidoFichero, 14, content, 0, n);

                    // Link and zone rows are cleared before systems and groups, so no parent row
                    // is removed while child rows still point at it.
                    tab_grupos_sistemas.Rows.Clear();
                    tab_zonas.Rows.Clear();
                    tab_sistemas.Rows.Clear();
                    tab_grupos.Rows.Clear();
                    tab_general.Rows.Clear();
                    tab_directos.Rows.Clear();

                    // A null result from decryption makes the StringReader constructor throw,
                    // which ends in the catch below.
                    using (StringReader reader = new StringReader(this.DesencriptaConfiguracion(content)))
                    using (XmlReader xmlReader = CrearLectorXmlSeguro(reader))
                    {
                        base.ReadXml(xmlReader);
                    }
                }
                catch (Exception)
                {
                    tab_grupos_sistemas.Rows.Clear();
                    tab_zonas.Rows.Clear();
                    tab_sistemas.Rows.Clear();
                    tab_grupos.Rows.Clear();
                    tab_general.Rows.Clear();
                    tab_directos.Rows.Clear();

                    throw new XmlException();
                }
                // On success, no repair or general-row fix-up runs, so the number of general rows
                // is whatever the backup contained.
                this.OnCambioDatos();
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Select("") returns only rows that are not deleted, and exactly one must remain. The flag
        /// counts as set when the masked value is positive: flags 0x0024 tested with 0x0004 gives
        /// 4, so true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetFlag(ZsmDataFlags _flag)
        {
            DataRow[] filasflags = tab_general.Select("");
            int numfilas = filasflags.Length;
            if ((numfilas > 1))
            {
                throw new DataException("Existen mas de una fila de configuración");
            }
            if ((numfilas <= 0))
            {
                throw new DataException("No existe ninguna fila de configuración");
            }
            bool res;
            short flags = ((short)(filasflags[0]["flags"]));
            res = ((short)(flags & (int)_flag) > 0);
            return res;
        }
        
        /// <summary>
        /// Sets or clears only the bits of _flag in the single general row. For example, flags
        /// 0x0024 with flag 0x0004: setting gives 0x0024, clearing gives 0x0020. The new value is
        /// written to the row and stays in memory until GuardaXml is called.
        /// </summary>
        public void SetFlag(ZsmDataFlags _flag, [MarshalAs(UnmanagedType.U1)] bool valor)
        {
            short newflags;
            DataRow[] filas = tab_general.Select("");
            int numfilas = filas.Length;
            if ((numfilas > 1))
            {
                throw new DataException("Existen mas de una fila de configuración");
            }
            else
            {
                if ((numfilas <= 0))
                {
                    throw new DataException("No existe ninguna fila de configuración");
                }
            }
            newflags = ((short)(filas[0]["flags"]));
            if (valor)
            {
                newflags = ((short)(newflags | (short)(int)_flag));
            }
            else
            {
                newflags = ((short)(newflags & (~(int)_flag)));
            }

            filas[0]["flags"] = newflags;
        }
        
        /// <summary>
        /// Counts Rows directly instead of using Select, so a row marked deleted still counts
        /// toward the one-row check here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetTutorial(ZsmDataTutoriales _tutorial)
        {
            if ((tab_general.Rows.Count > 1))
            {
                throw new DataException("Existen mas de una fila de configuración");
            }
            else
            {
                if ((tab_general.Rows.Count <= 0))
                {
                    throw new DataException("No existe ninguna fila de configuración");
                }
            }
            bool res;
            short tutoriales = ((short)(tab_general.Rows[0]["tutoriales"]));
            res = ((short)(tutoriales & (int)_tutorial) > 0);
            return res;
        }
        
        /// <summary>
        /// Same bit logic as SetFlag, applied to the tutoriales column.
        /// </summary>
        public void SetTutorial(ZsmDataTutoriales _tutorial, [MarshalAs(UnmanagedType.U1)] bool valor)
        {
            short newTutoriales;
            if ((tab_general.Rows.Count > 1))
            {
                throw new DataException("Existen mas de una fila de configuración");
            }
            else
            {
                if ((tab_general.Rows.Count <= 0))
                {
                    throw new DataException("No existe ninguna fila de configuración");
                }
            }
            newTutoriales = ((short)(tab_general.Rows[0]["tutoriales"]));
            if (valor)
            {
                newTutoriales = ((short)(newTutoriales | (short)(int)_tutorial));
            }
            else
            {
                newTutoriales = ((short)(newTutoriales & (~(int)_tutorial)));
            }

            tab_general.Rows[0]["tutoriales"] = newTutoriales;
        }
        
        /// <summary>
        /// Sets every tutorial bit again. It skips the one-row check, so it needs the general table
        /// to have at least one row.
        /// </summary>
        public void ResetTutorial()
        {
            tab_general.Rows[0]["tutoriales"] = ((short)(-1));
        }
        
        /// <summary>
        /// Clears every bit in mask 0x1E0 and then ORs in idioma. For example, flags 0x0047 with an
        /// idioma value of 0x0080: 0x0047 AND NOT 0x01E0 gives 0x0007, then OR 0x0080 gives 0x0087.
        /// </summary>
        public void SetIdioma(ZsmDataFlags idioma)
        {
            DataRow[] filas = tab_general.Select("");
            int numfilas = filas.Length;
            if ((numfilas > 1))
            {
                throw new DataException("Existen mas de una fila de configuración");
            }
            else
            {
                if ((numfilas <= 0))
                {
                    throw new DataException("No existe ninguna fila de configuración");
                }
            }
            short previousflags = ((short)(filas[0]["flags"]));
            filas[0]["flags"] = ((short)(((previousflags & (~0x1E0)) | (int)idioma)));
        }
        
        /// <summary>
        /// Checks the language bits in a fixed order (es, en, pt, fr), and the first one set wins.
        /// When none is set, the current UI culture decides through SeleccionarCulturaCorrecta.
        /// </summary>
        public String GetIdioma()
        {
            DataRow[] filas = tab_general.Select("");
            int numfilas = filas.Length;
            if ((numfilas > 1))
            {
                throw new DataException("Existen mas de una fila de configuración");
            }
            else
            {
                if ((numfilas <= 0))
                {
                    throw new DataException("No existe ninguna fila de configuración");
                }
            }
            short flags = ((short)(filas[0]["flags"]));

            if ((short)(flags & ((short)ZsmDataFlags.LangSpa)) > 0)
            {
                return "es";
            }
            if ((short)(flags & ((short)ZsmDataFlags.LangEng)) > 0)
            {
                return "en";
            }
            if ((short)(flags & ((short)ZsmDataFlags.LangPor)) > 0)
            {
                return "pt";
            }
            if ((short)(flags & ((short)ZsmDataFlags.LangFra)) > 0)
            {
                return "fr";
            }
			
			
            return ZsmDataSet.SeleccionarCulturaCorrecta(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
        }
        
        /// <summary>
        /// Lower-cases the code and keeps it only if it is one of es, fr, pt or en; anything else
        /// becomes "en". For example, "FR" gives "fr" and "de" gives "en". The argument must not be
        /// null.
        /// </summary>
        public static String SeleccionarCulturaCorrecta(String twoLettersIsoName)
        {
            String cult = twoLettersIsoName.ToLowerInvariant();
            if ((cult != "es" && cult != "fr" && cult != "pt" && cult != "en"))
            {
                return ("en");
            }
            else
            {
                return cult;
            }


        }
        
        /// <summary>
        /// Clears every table in the Tables collection. The explicit enumerator with a Dispose
        /// check in the finally block behaves like a foreach loop. Afterwards a single default
        /// general row is added, so the flag accessors keep working.
        /// </summary>
        public void InicializarDataSet()
        {
            System.Collections.IEnumerator en = this.Tables.GetEnumerator();
            try
            {
                while (en.MoveNext())
                {
                    (((System.Data.DataTable)(en.Current))).Clear();
                }
            }
            finally
            {
                System.IDisposable disposable = (en as System.IDisposable);
                if ((disposable != null))
                {
                    disposable.Dispose();
                }
            }
            this.AsegurarIntegridadTableGeneral();
        }
    }
}
