using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using EvlaRex.Components.Helpers;
using System.Drawing;
using EvlaRex.Components.Helpers.Win32.Tags;
using MiDll2;
using System.Security;
using System.Runtime.ExceptionServices;

namespace SYVITO {
  /// <summary>
  /// Nodo para representar un directorio del sistema
  /// </summary>
  class DirTreeNode : TreeNode, IEnrutable {
    
    public DirTreeNode(string path) {
      if (Directory.Exists(path)) {
        DirectoryInfo dirInfo = new DirectoryInfo(path);

        this._nombre = dirInfo.Name;
        // The shell display name can differ from the folder name, e.g. a localized label; Text is
        // only for display, while _nombre builds the path.
        this.Text = Interop.GetDisplayName(path);
        //si este nodo no tiene texto es que no se pudo obtene el displayname
        if (String.IsNullOrEmpty(this.Text)) {
          this.Text = _nombre;
        }
      } else {
        _nombre = path;
        this.Text = path;
      }
    }

#region Miembros de IEnrutable

    public virtual string GetPathCompleto() {
      if (this.Parent != null) {
        // A child's path is the parent's full path joined with this node's folder name, so a drive
        // node "C:\" with child "Windows" yields "C:\Windows". The parent must implement
        // IEnrutable or the cast throws.
        return Path.Combine(((IEnrutable)this.Parent).GetPathCompleto(), this._nombre);
      }

      return this._nombre;
    }

#endregion

    public string _nombre;
  }

  /// <summary>
  /// Nodo cuya ruta está formada por un nombre específico en lugar de por el siguiente nodo en la jerarquía
  /// por ej: mis documentos, escritorio, etc. Permite que el usuario coloque un nodo en medio de la jerarquía
  /// del explorer.
  /// </summary>
  class SpecialDirTreeNode : DirTreeNode {
    public SpecialDirTreeNode(string path)
      : base(path) {
      //this._nombre establece el Text del nodo. 
      _pathCompleto = path;
    }

#region Miembros de IEnrutable

    public override string GetPathCompleto() {
      if (this.Parent != null) {
        string parentpath = ((IEnrutable)this.Parent).GetPathCompleto();
        // Under a VoidDirTreeNode the parent path is empty, so the stored absolute path is
        // returned instead of combining an empty string with the folder name.
        if (String.IsNullOrEmpty(parentpath)) {
          return _pathCompleto;
        } else {
          // Under a real directory parent the node behaves like an ordinary DirTreeNode and takes
          // its path from the parent plus its folder name.
          return Path.Combine(parentpath, this._nombre);
        }
      }

      // As a root node (Desktop, Documents) the absolute path given to the constructor is the
      // whole path.
      return _pathCompleto;
    }

#endregion

    public string _pathCompleto;
  }

  /// <summary>
  /// Nodo cuya ruta no se puede determinar
  /// </summary>
  class VoidDirTreeNode : DirTreeNode {
    public VoidDirTreeNode(string nombre)
      : base("") {
      this.Text = nombre;
    }

#region Miembros de IEnrutable

    /// <summary>
    /// An empty path is what lets a SpecialDirTreeNode child fall back to its own stored absolute
    /// path.
    /// </summary>
    public override string GetPathCompleto() {
      return String.Empty;
    }

#endregion

  }

  /// <summary>
  /// Nodo que representa un archivo de sistema. Su ruta completa se forma con la ruta del nodo padre
  /// y el texto del nodo.
  /// </summary>
  class FileTreeNode : TreeNode, IEnrutable {

    public FileTreeNode() {}

#region Miembros de IEnrutable

    public virtual string GetPathCompleto() {
      // The path comes from the parent and the node Text, so Text must stay the bare file name;
      // renaming the label changes the returned path.
      return Path.Combine(((IEnrutable)this.Parent).GetPathCompleto(), this.Text);
    }

#endregion
    
  }

  /// <summary>
  /// Nodo que representa un archivo de sistema cuyo nombre y ruta no se pueden determinar a partir
  /// del siguiente nodo en la jerarquía. Puede estar precedido y seguido de cualquier ruta.
  /// </summary>
  class VirtualFileTreeNode : FileTreeNode {
    public VirtualFileTreeNode(string pathCompleto) {
      this.Text = Path.GetFileName(pathCompleto);
      this._pathCompleto = pathCompleto;
    }

    public override string GetPathCompleto() {
      // The stored absolute path ignores the parent, so the node reports the same path wherever it
      // is cloned into the tree.
      return _pathCompleto;
    }

    /// <summary>
    /// Clones are needed because one virtual file can appear under several matching directory
    /// nodes, and a TreeNode can only belong to one parent. Image keys are copied because the
    /// constructor does not set them.
    /// </summary>
    public override object Clone() {
      VirtualFileTreeNode vftn = new VirtualFileTreeNode(this._pathCompleto);
      vftn.SelectedImageKey = this.SelectedImageKey;
      vftn.ImageKey = this.ImageKey;
      return vftn;
    }

    private string _pathCompleto;    
  }


  /// <summary>
  /// Argumentos del evento que se lanza antes de agregar un nodo de archivo a la jerarquía
  /// y que permite cancelar su inserción.
  /// </summary>
  class CancelFileNodeEventArgs : EventArgs {
    public CancelFileNodeEventArgs(FileTreeNode nodoDestino, string ruta) {
      Nodo = nodoDestino;
      this.Cancel = false;
      Ruta = ruta;
    }

    //nodo destino en la jerarquía
    public FileTreeNode Nodo;

    //ruta donde se insertará el nodo
    public string Ruta;

    //si es true, el nodo no se agregará a la jerarquía
    public bool Cancel;
  }

  class DriveEventArgs {
    public DriveEventArgs(string ruta) {
      Ruta = ruta;
    }
    //ruta de la unidad
    public string Ruta;
  }
}

/// <summary>
/// Form oculto para detectar la conexión de USB. Redirige los mensajes de cambio de dispositivos
/// hacia el control destino.
/// </summary>
class FormDetector : Form {
  public FormDetector(IMensajeable controlDestino) {
    // If any setup step throws, the half-built form is disposed in finally before the exception
    // propagates, so no window handle is left behind.
    bool fail = true;
    try {
      this.FormBorderStyle = FormBorderStyle.None;
      this.ControlBox = false;
      this.ShowInTaskbar = false;

      System.Drawing.Size sz = new Size(2, 2);
      this.Size = sz;
      // A 2x2 borderless minimized window without a taskbar entry exists only to receive broadcast
      // device-change messages.
      this.WindowState = FormWindowState.Minimized;

      _control = controlDestino;
      fail = false;
    } finally {
      if (fail == true) {
        Dispose(true);
      }
    }
  }

  protected override void OnActivated(EventArgs e) {
    //ocultamos el formulario
    this.Visible = false;
    base.OnActivated(e);
  }

  /// <summary>
  /// Redirección de mensajes del formulario hacia el control que los utiliza
  /// </summary>
  protected override void WndProc(ref Message m) {
    // Only device-change messages are forwarded; every message still reaches base.WndProc so
    // normal form handling is kept.
    if (m.Msg == 0x0219) { //WM_DEVICECHANGE
      _control.EnviaMensaje(ref m);
    }
    base.WndProc(ref m);
  }

  public IMensajeable _control;
}
namespace SYVITO {

  /// <summary>
  /// Componente que muestra en forma de árbol los directorios y archivos del sistema y
  /// actualiza las unidades al conectar o extraer dispositivos USB.
  /// </summary>
  class ExplorerTreeView : TreeView, IMensajeable {
    
    /// <summary>
    /// Inicializa una instancia de la clase SYVITO.ExplorerTreeView
    /// </summary>
    /// <param name="soloCarpetas">Si es true, el control solo mostrará directorios, sino, mostrará directorios y archivos</param>
    public ExplorerTreeView(bool soloCarpetas) {
      // Same pattern as FormDetector: a failing Init disposes the partly built control, closing
      // the detector form if it was created.
      bool fail = true;
      try {
        this._verArchivos = !soloCarpetas;
        this.Init();
        fail = false;
      } finally {
        if (fail == true) {
          Dispose(true);
        }
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing) {
      if (disposing) {
        try {
          // The hidden detector form is closed before the base control is disposed so it stops
          // forwarding device messages to this control.
          Empieza_a_Destruir();
        } finally {
          base.Dispose(true);
        }
      } else {
        base.Dispose(false);
      }
    }

    public ExplorerTreeView() {
      bool fail = true;
      try {
        this._verArchivos = true;
        this.Init();
        fail = false;
      } finally {
        if (fail == true) {
          Dispose(true);
        }
      }
    }

    //cierra la ventana oculta que detecta cambios de sistema
    private void Empieza_a_Destruir() {
      //-------------------cerramos la ventana oculta que detecta cambios de sistema
      if (_detectorDispositivos != null) {
        _detectorDispositivos.Close();
      }
    }

    /// <summary>
    /// Establece un patrón para filtrar los archivos a mostrar en el control
    /// </summary>
    public string Filtro {
      // The value is split on '|' into extensions, e.g. "jpg | PNG" gives {"jpg", "PNG"}. Changing
      // it does not refill nodes already expanded.
      set {
        this.OnCambioFiltro(value);
      }
    }

    /// <summary>
    /// Obtiene o establece un valor que indica si el control mostrará solo directorios
    /// o directorios y archivos.
    /// </summary>
    public bool SoloCarpetas {
      // Only affects directories filled after the change; nodes already expanded keep their
      // current contents.
      set {
        this._verArchivos = !value;
      }
      get {
        return !_verArchivos;
      }
    }

    public DirTreeNode DirectorioSeleccionado {
      get { return _directorioSeleccionado; }
    }

    public FileTreeNode ArchivoSeleccinado {
      get { return _archivoSeleccionado; }
    }

    //incializa todos los atributos y elementos visuales
    private void Init() {
      this.ShowPlusMinus = true;

      string version = Utiles.GetOSVersion();
      // The OS version string selects which set of user folder nodes is added at the top of the
      // tree.
      _esWinVista7 = version == "7" || version == "Vista";

      //--------------------inicializamos IconCollection
      this.ImageList = new ImageList();
      this.ImageList.ColorDepth = ColorDepth.Depth32Bit;

      ImageList.Images.Add("_desktop_", Interop.GetShell32Icon(34));
      ImageList.Images.Add("_mydocuments_", Interop.GetShell32Icon(126));
      ImageList.Images.Add("_folder_", Interop.GetShell32Icon(3));
      ImageList.Images.Add("_default_file_", Interop.GetShell32Icon(0));
      ImageList.Images.Add("_misimagenes_", Interop.GetShell32Icon(127));
      ImageList.Images.Add("_mymusic_", Interop.GetShell32Icon(128));
      ImageList.Images.Add("_usuario_", Interop.GetShell32Icon(160));

      // The static table is built once per process from the first instance; it maps special folder
      // paths to image keys used on expansion.
      if (ExplorerTreeView._tablaClavesImagen == null) {
        ExplorerTreeView._tablaClavesImagen = new Dictionary<string, string>();
        ExplorerTreeView._tablaClavesImagen[Environment.GetFolderPath(Environment.SpecialFolder.Personal)] = "_mydocuments_";
        ExplorerTreeView._tablaClavesImagen[Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)] = "_misimagenes_";
        ExplorerTreeView._tablaClavesImagen[Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)] = "_mymusic_";
      }

      // All root nodes are added between SuspendLayout and ResumeLayout so the layout is computed
      // once.
      this.SuspendLayout();

      //------------------------inicializamos Raiz
      this._extensiones = new string[] { };
      this._tablaUnidades = new Dictionary<string, DirTreeNode>();
      this._tablaVirtual = new VirtualFileTreeNode[] { };

      if (_esWinVista7) {
        InitNodosVista7();
      } else {
        InitNodosWinXp();
      }

      //----------------------añadimos el escritorio para permitir seleccionar archivos
      SpecialDirTreeNode desktopNodo = new SpecialDirTreeNode(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).FullName);
      desktopNodo.SelectedImageKey = "_desktop_";
      desktopNodo.ImageKey = "_desktop_";
      // A "dummy" child makes the plus sign appear; OnBeforeExpand clears it and loads the real
      // contents.
      desktopNodo.Nodes.Add("dummy");
      this.Nodes.Add(desktopNodo);

      //--------------------------obtenemos todos los drives disponibles
      DriveInfo[] drives = DriveInfo.GetDrives();
      int i = 0;
      if (i < drives.Length) {
        do {
          // Drives that are not ready (empty card readers, unmounted media) are skipped;
          // OnUSBInsertado adds them later when they become ready.
          if (drives[i].IsReady) {
            DirTreeNode dirNodo = CrearDirectorio(drives[i].Name);
            // The key is the drive name such as "C:\"; the same key is used to detect new and
            // removed drives.
            _tablaUnidades.Add(drives[i].Name, dirNodo);
            Nodes.Add(dirNodo);
            dirNodo.Nodes.Add("dummy");
          }
          i = i + 1;
        } while (i < drives.Length);
      }
      this.ResumeLayout(false);

      // The detector is created last, after the drive table is filled, so device messages only
      // arrive once the table exists.
      this._detectorDispositivos = new FormDetector(this);
      _detectorDispositivos.Show();
    }

    private void InitNodosWinXp() {
      //----------------------antes que nada, añadimos Mis documentos al árbol
      SpecialDirTreeNode documentos = new SpecialDirTreeNode(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName);
      documentos.SelectedImageKey = "_mydocuments_";
      documentos.ImageKey = "_mydocuments_";
      documentos.Nodes.Add("dummy");
      this.Nodes.Add(documentos);
    }

    private void InitNodosVista7() {
      //----------------------añadimos al usuario
      VoidDirTreeNode userFolder = new VoidDirTreeNode(Environment.UserName);
      userFolder.SelectedImageKey = "_usuario_";
      userFolder.ImageKey = "_usuario_";
      this.Nodes.Add(userFolder);

      //vista 7: obtenemos los path de Biblioteca:
      //    -documentos
      //    -imagenes
      //    -música
      //    -descargas (downloads)
      string _userfolder = Environment.GetEnvironmentVariable("USERPROFILE");
      // Folder names are joined to USERPROFILE, e.g. "C:\Users\ana" gives
      // "C:\Users\ana\Downloads".
      SpecialDirTreeNode downloads = new SpecialDirTreeNode(new DirectoryInfo(Path.Combine(_userfolder, "Downloads")).FullName);
      downloads.SelectedImageKey = "_misimagenes_";
      downloads.ImageKey = "_misimagenes_";
      downloads.Nodes.Add("dummy");

      SpecialDirTreeNode music = new SpecialDirTreeNode(new DirectoryInfo(Path.Combine(_userfolder, "Music")).FullName);
      music.SelectedImageKey = "_mymusic_";
      music.ImageKey = "_mymusic_";
      music.Nodes.Add("dummy");

      SpecialDirTreeNode images = new SpecialDirTreeNode(new DirectoryInfo(Path.Combine(_userfolder, "Pictures")).FullName);
      images.SelectedImageKey = "_misimagenes_";
      images.ImageKey = "_misimagenes_";
      images.Nodes.Add("dummy");

      SpecialDirTreeNode documents = new SpecialDirTreeNode(new DirectoryInfo(Path.Combine(_userfolder, "Documents")).FullName);
      documents.SelectedImageKey = "_mydocuments_";
      documents.ImageKey = "_mydocuments_";
      documents.Nodes.Add("dummy");

      userFolder.Nodes.Add(documents);
      userFolder.Nodes.Add(images);
      userFolder.Nodes.Add(music);
      userFolder.Nodes.Add(downloads);
    }

    //llena los directorios y archivos de un determinado directorio
    private void LlenarNodo(DirTreeNode nodo) {
      int i;
      int j;

      // The path is read before clearing so that it comes from the node's current position in the
      // tree.
      string path = nodo.GetPathCompleto();

      DirectoryInfo pathInfo = new DirectoryInfo(path);

      this.BeginUpdate();
      try {

        //nos aseguramos de que la carpeta no tenga ningün nodo
        nodo.Nodes.Clear();

        //-------------llenamos los subdirectorios 
        string[] dirs = Directory.GetDirectories(path);
        i = 0;

        if (i < dirs.Length) {
          do { //recorremos todos los subdirectorios
            DirectoryInfo currDir = new DirectoryInfo(dirs[i]);

            // Hidden subdirectories are not shown; the index must still advance before continue,
            // or the loop would repeat forever.
            if ((currDir.Attributes & FileAttributes.Hidden) != 0) {
              i = i + 1;
              continue;
            }

            DirTreeNode subdirectorioNodo = CrearDirectorio(currDir.FullName);

            //sacamos la cuenta de cuántos archivos y directorios existen dentro del nuevo nodo
            int cuenta = 0;
            // Each child is probed one level deep only to decide if it gets a "dummy" child; an
            // inaccessible folder counts as empty and gets no plus sign.
            try {
              cuenta += Directory.GetDirectories(currDir.FullName).Length;
            } catch (Exception) { } //evita mensajes engañosos

            // Files only count toward expansion when files are shown, so a folder holding only
            // files looks empty in folders-only mode.
            if (this._verArchivos) {
              try {
                cuenta += Directory.GetFiles(currDir.FullName).Length;
              } catch (Exception) { }
            }

            //si el directorio no tiene ningún archivo, no expandimos
            if (cuenta > 0) {
              subdirectorioNodo.Nodes.Add("dummy");
            }

            nodo.Nodes.Add(subdirectorioNodo);

            i = i + 1;
          } while (i < dirs.Length);
        }



        //----------------cargamos todos los archivos
        if (this._verArchivos) {
          // Filtering by extension happens before the hidden check, and each remaining file is
          // offered to AddingFileNode handlers, which can cancel its insertion.
          string[] archivos = FiltrarArchivos(Directory.GetFiles(path));
          i = 0;

          if (i < archivos.Length) {
            do { //creamos los nodos de archivo relativos
              FileInfo currFile = new FileInfo(archivos[i]);
              if ((currFile.Attributes & FileAttributes.Hidden) != 0) {
                i = i + 1;
                continue;
              }

              FileTreeNode nodoDeArchivo = CrearArchivo(currFile.FullName);

              CancelFileNodeEventArgs e = new CancelFileNodeEventArgs(nodoDeArchivo, currFile.FullName);

              this.raise_AddingFileNode(this, e);

              if (!e.Cancel) {
                nodo.Nodes.Add(nodoDeArchivo);
              }

              i = i + 1;
            } while (i < archivos.Length);
          }
        }

        //creamos los archivos virtuales
        j = _tablaVirtual.Length - 1;
        if (j >= 0) {
          do {
            string parentPath = this._tablaVirtual[j].GetPathCompleto();
            parentPath = Directory.GetParent(parentPath).FullName;

            if (path.CompareTo(parentPath) == 0) {
              nodo.Nodes.Add(this._tablaVirtual[j].Clone() as VirtualFileTreeNode);
            }

            j = j - 1;
          } while (j >= 0);
        }

      } catch (IOException ioex) {
        ioex = ioex;//evita mensajes engañosos
      } catch (UnauthorizedAccessException notauthex) {
        notauthex = notauthex;//evita mensajes engañosos
      } finally {
        //volvemos a activar el form
        this.EndUpdate();
      }
    }


    //crea un nuevo directorio 
    private DirTreeNode CrearDirectorio(string path) {
      DirTreeNode dirNodo = new DirTreeNode(path);
      dirNodo.SelectedImageKey = "_folder_";
      dirNodo.ImageKey = "_folder_";
      return dirNodo;
    }

    //método para crear un nuevo nodo de archivo relativo
    private FileTreeNode CrearArchivo(string path) {
      FileTreeNode fileTreeNode = new FileTreeNode();
      fileTreeNode.Text = Path.GetFileName(path);

      //-------determinamos la imagen del archivo
      int i;
      bool enFiltro = false;
      // The leading dot is removed so the extension matches the filter format, e.g. "photo.JPG"
      // gives "JPG".
      string _extensionArchivo = Path.GetExtension(path).TrimStart('.');

      for (i = this._extensiones.Length - 1; i >= 0; i = i - 1) { //verificamos si la extensión existe en las extensiones del filtro
        if ((string.Compare(this._extensiones[i], _extensionArchivo, StringComparison.InvariantCultureIgnoreCase)) == 0) {
          enFiltro = true;
          break;
        }
      }

      //si existe la extensión en la lista de extensiones del filtro, se carga una imagen específica
      if (enFiltro && ImageList.Images[string.Format("_filtro_{0}_", _extensionArchivo.ToLower())] != null) {
        fileTreeNode.SelectedImageKey = string.Format("_filtro_{0}_", _extensionArchivo.ToLower());
        fileTreeNode.ImageKey = string.Format("_filtro_{0}_", _extensionArchivo.ToLower());
      } else {
        //en caso contrario, se carga la imagen por defecto
        fileTreeNode.SelectedImageKey = "_default_file_";
        fileTreeNode.ImageKey = "_default_file_";
      }
      return fileTreeNode;
    }


    //filtra de la lista de archivos los que no satisfagan los patrones
    private string[] FiltrarArchivos(string[] archivos) {
      // An empty filter means no filtering: the same array is returned unchanged.
      if (_extensiones.Length > 0) {
        int i, j;
        List<string> filtrados = new List<string>();

        i = archivos.Length - 1;
        if (i >= 0) {
          // Scanning backwards means the filtered result is in reverse order of the input array.
          do { //recorremos las extensiones y añadimos con con la extensión igual a alguna de las anteriores
            string extension = Path.GetExtension(archivos[i]).TrimStart('.');
            for (j = _extensiones.Length - 1; j >= 0; j = j - 1) {
              if ((string.Compare(extension, this._extensiones[j], StringComparison.InvariantCultureIgnoreCase)) == 0) //comp de strings insensible a mayúsculas
              {
                filtrados.Add(archivos[i]);
                break;
              }
            }
            i = i - 1;
          } while (i >= 0);
        }
        return filtrados.ToArray();
      } else {
        return archivos;
      }
    }

    //añade al control las unidades que se conectan
    private void OnUSBInsertado() {
      int i;

      DriveInfo[] drives = DriveInfo.GetDrives();

      i = 0;
      if (i < drives.Length) {
        do {
          // Only ready drives not already in the table are added, so repeated arrival messages do
          // not duplicate nodes.
          if (!this._tablaUnidades.ContainsKey(drives[i].Name) && drives[i].IsReady) {
            DirTreeNode dirNodo = this.CrearDirectorio(drives[i].Name);
            this._tablaUnidades.Add(drives[i].Name, dirNodo); //marcamos la nueva unidad como añadida
            this.Nodes.Add(dirNodo);

            //evitamos expandiciones innecesarias -> delay bobo
            if (Directory.GetFileSystemEntries(dirNodo.GetPathCompleto()).Length > 0) {
              dirNodo.Nodes.Add("dummy");
            }
          }
          i = i + 1;
        } while (i < drives.Length);
      }
    }

    //remueve del control los USB que sean desconectados
    private void OnUSBExtraido() {
      int i, j, k;
      List<string> aFiltrar = new List<string>(_tablaUnidades.Keys);
      List<string> aFiltrados = new List<string>();
      bool encontrado;

      DriveInfo[] unidades = DriveInfo.GetDrives();

      i = aFiltrar.Count - 1;
      if (i >= 0) {
        do { //recorremos la lista de unidades existentes en _tablaUnidades
          encontrado = false;

          // A drive counts as present only if it is listed and ready; a listed drive that is no
          // longer ready is removed.
          for (j = unidades.Length - 1; j >= 0 && !encontrado; j = j - 1) { //comparamos cada unidad de ^ con estas
            encontrado = (unidades[j].Name == aFiltrar[i]) && unidades[j].IsReady; //comparamos los nombres de las dos listas
          }

          //si al terminar la comparación con todas las unidades externas no dio match -> esa unidad no existe
          if (!encontrado) {
            aFiltrados.Add(aFiltrar[i]);
          }
          i = i - 1;
        } while (i >= 0);
      }

      this.BeginUpdate();

      k = aFiltrados.Count - 1;
      if (k >= 0) {
        do {
          //obtenemos la unidad que representa aFiltrar[k]
          DirTreeNode dNodo = this._tablaUnidades[aFiltrados[k]];
          // The node is removed before raising DriveExtracted, so handlers see the tree without
          // it; the path is still readable because a root node's path is its own name.
          this.Nodes.Remove(dNodo);
          this.raise_DriveExtracted(this, new DriveEventArgs(dNodo.GetPathCompleto()));
          this._tablaUnidades.Remove(aFiltrados[k]); //borramos la unidad eliminada de la lista
          k = k - 1;
        } while (k >= 0);
      }

      this.EndUpdate();
    }

    //al cambiar la cadena de filtrado, obtenemos de nuevo la lista de extensiones
    private void OnCambioFiltro(string cadena) {
      int i;

      // Invalid path characters are rejected; a single bad extension throws and leaves the
      // previous filter in place, since the field is only set at the end.
      char[] delims = Path.GetInvalidPathChars();
      // Empty pieces are dropped, so "jpg||png" gives two extensions and an empty string clears
      // the filter.
      string[] extensiones = cadena.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

      i = 0;
      if (i < extensiones.Length) {
        do {
          extensiones[i] = extensiones[i].Trim(); //no queremos espacios al principio ni al final

          if (extensiones[i].IndexOfAny(delims) >= 0) {
            throw new ArgumentException("Alguna de las extensiones tenian caracteres no válidos");
          }
          i = i + 1;
        } while (i < extensiones.Length);
      }
      this._extensiones = extensiones;
    }

    /// <summary>
    /// Obtiene una lista de nodos de directorio que coinciden con el patrón pathCompleto.
    /// Generalmente la solución al # del retorno es 1
    /// </summary>
    /// <param name="padre">Nodo desde el cual se inicia la búsqueda</param>
    /// <param name="pathCompleto">Ruta del directorio buscado</param>
    /// <returns>Nodos expandidos cuya ruta coincide con pathCompleto</returns>
    private DirTreeNode[] NodosPorDirectorio(DirTreeNode padre, string pathCompleto) {
      int i;
      DirTreeNode[] nodosAgregar;
      DirTreeNode[] nodos = new DirTreeNode[] { };
      bool esIgual = padre.GetPathCompleto().CompareTo(pathCompleto) == 0;

      DirTreeNode nodoHijoDir;
      // StartsWith is a plain prefix test, so the search only descends into nodes whose path
      // begins the target path.
      bool esHijo = pathCompleto.StartsWith(padre.GetPathCompleto());

      if (esIgual) {
        return new DirTreeNode[] { padre };
      } else if (!esHijo) {
        return new DirTreeNode[] { };
      } else if (!padre.IsExpanded) {
        return new DirTreeNode[] { };
      }

      i = padre.Nodes.Count - 1;
      if (i >= 0) {
        do {
          nodoHijoDir = padre.Nodes[i] as DirTreeNode;

          if (nodoHijoDir != null) {
            nodosAgregar = NodosPorDirectorio(nodoHijoDir, pathCompleto);
            Array.Resize<DirTreeNode>(ref nodos, nodosAgregar.Length + nodos.Length);
            Array.Copy(nodosAgregar, nodos, nodosAgregar.Length);
          }

          i = i - 1;
        } while (i >= 0);
      }
      return nodos;
    }

    /// <summary>
    /// Coloca un ícono específico a las imágenes que representarán los archivos cuyo filtro es ext.
    /// </summary>
    /// <param name="ext">Extensión sin el punto y que además es parte del filtro(no importa el case)</param>
    /// <param name="ico">Ícono que se asociará a ext</param>
    /// <returns>True si ext pertenece a las extensiones filtradas, sino, False</returns>
    public bool ImagenExtension(string ext, Icon ico) {
      int i;
      bool solution = false;

      for (i = this._extensiones.Length - 1; i >= 0; i = i - 1) {
        if ((string.Compare(this._extensiones[i], ext, StringComparison.InvariantCultureIgnoreCase)) == 0) {
          solution = true;
          // Adding under the same key again adds another image with that key.
          ImageList.Images.Add(string.Format("_filtro_{0}_", ext.ToLower()), ico);
          break;
        }
      }

      return solution;
    }

    public bool ImagenExtension(string ext, Image img) {
      int i;
      bool solution = false;

      for (i = this._extensiones.Length - 1; i >= 0; i = i - 1) {
        if ((string.Compare(this._extensiones[i], ext, StringComparison.InvariantCultureIgnoreCase)) == 0) {
          //evitamos duplicados
          solution = true;
          // This overload adds the image only if the key is not yet in the list.
          if (this.ImageList.Images[string.Format("_filtro_{0}_", ext.ToLower())] == null) {
            this.ImageList.Images.Add(string.Format("_filtro_{0}_", ext.ToLower()), img);
          }
          break;
        }
      }

      return solution;
    }

    public bool ImagenExtensionVirtual(string ext, Image img) {
      int i;
      bool retval = false;

      for (i = this._extensiones.Length - 1; i >= 0; i = i - 1) {
        if ((string.Compare(this._extensiones[i], ext, StringComparison.InvariantCultureIgnoreCase)) == 0) {
          retval = true;
          // Virtual files use their own key prefix "_filtro_virtual_<ext>_", separate from
          // ordinary files of the same extension.
          ImageList.Images.Add(string.Format("_filtro_virtual_{0}_", ext.ToLower()), img);
          break;
        }
      }

      return retval;
    }

    public string GetPathCompletoSeleccionado() {
      if (this._archivoSeleccionado != null) {
        return this._archivoSeleccionado.GetPathCompleto();
      } else if (this._directorioSeleccionado != null) {
        // An exact type test is used; a VoidDirTreeNode selection never reaches here because
        // clicking it clears the selected directory.
        if (this._directorioSeleccionado.GetType() == typeof(DirTreeNode)) {
          return this._directorioSeleccionado.GetPathCompleto();
        }
        return ((SpecialDirTreeNode)this._directorioSeleccionado).GetPathCompleto();
      }
      return String.Empty;
    }

    /// <summary>
    /// Inserta un archivo virtual en el árbol -la cabecera del archivo será el último directorio del path pathCompleto. 
    /// </summary>
    /// <param name="pathCompleto">Ruta completa del archivo virtual</param>
    public void InsertarArchivoVirtual(string pathCompleto) {
      int i, j;

      VirtualFileTreeNode vft = new VirtualFileTreeNode(pathCompleto);

      // Trim('.') removes dots from both ends of the extension, e.g. ".txt" gives "txt".
      string ext = Path.GetExtension(pathCompleto).Trim('.');

      //hay que setearle las imagenes si esta especificado el filtro
      vft.SelectedImageKey = string.Format("_filtro_virtual_{0}_", ext.ToLower());
      vft.ImageKey = string.Format("_filtro_virtual_{0}_", ext.ToLower());

      // The file is registered first so that directories expanded later also show it through
      // LlenarNodo.
      Utiles.IncArray<VirtualFileTreeNode>(ref this._tablaVirtual, vft);


      // Only already expanded nodes with this parent path get a clone now; others pick it up when
      // expanded.
      string dirPath = Directory.GetParent(pathCompleto).FullName;
      //buscamos todos los nodos que coincidan con el directorio del archivo
      j = this.Nodes.Count - 1;
      if (j >= 0) {
        do {
          var aFiltrados = NodosPorDirectorio((DirTreeNode)this.Nodes[j], dirPath);
          i = aFiltrados.Length - 1;
          if (i >= 0) {
            do {
              aFiltrados[i].Nodes.Add(vft.Clone() as FileTreeNode);
              i = i - 1;
            } while (i >= 0);
          }
          j = j - 1;
        } while (j >= 0);
      }
    }

    /// <summary>
    /// Borra un archivo virtual de la lista de archivos virtuales y borra la representación visual
    /// de tal archivo si esta fue colocada.
    /// </summary>
    public void EliminarArchivoVirtual(string pathCompleto) {
      int i, j;
      DirTreeNode[] aFiltrados;
      string dirPath;

      for (i = _tablaVirtual.Length - 1; i >= 0; i = i - 1) {
        string tPath = this._tablaVirtual[i].GetPathCompleto(); //ruta del archivo virtual

        // The comparison is exact and case-sensitive, so the path must match the one given to
        // InsertarArchivoVirtual.
        if (pathCompleto.CompareTo(tPath) == 0) {
          break;
        }
      }

      // An unknown path is ignored without error.
      if (i < 0) {
        return;
      }

      this._tablaVirtual = Utiles.DelArray<VirtualFileTreeNode>(_tablaVirtual, i);

      //buscamos los nodos asociados a la ruta virtual y refrescamos su nodo
      dirPath = Directory.GetParent(pathCompleto).FullName;
      j = this.Nodes.Count - 1;
      if (j >= 0) {
        do {
          aFiltrados = NodosPorDirectorio((DirTreeNode)this.Nodes[j], dirPath);
          i = aFiltrados.Length - 1;
          if (i >= 0) {
            do {
              // Matching directories are refilled from disk rather than having one node removed,
              // which also drops the removed virtual file.
              LlenarNodo(aFiltrados[i]);
              i = i - 1;
            } while (i >= 0);
          }
          j = j - 1;
        } while (j >= 0);
      }
    }

    /// <summary>
    /// Evento que recibe mensajes desde la clase que detecta cambios de hardware
    /// Implementa Miembros de IMensajeable
    /// </summary>
    public virtual void EnviaMensaje(ref Message m) {
      if (m.Msg == 0x0219) { //WM_DEVICECHANGE
        switch (m.WParam.ToInt32()) {
          // A new device triggers a scan for ready drives not yet shown.
          case 0x8000: //DBT_DEVICEARRIVAL
            OnUSBInsertado();
            break;
          // Both a removal request and a completed removal rescan drives; the drive is only
          // removed once it is no longer listed as ready.
          case 0x8001: //DBT_DEVICEQUERYREMOVE
          case 0x8004: //DBT_DEVICEREMOVECOMPLETE
            OnUSBExtraido();
            break;
        }
      }
    }

    /// <summary>
    /// Evento generado justo antes de expandir los subdirectorios de un DirTreeNode
    /// </summary>
    protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
      try{
      // VoidDirTreeNode is excluded because it has no path to read; its children are set up when
      // the tree is built.
      if ((e.Node as DirTreeNode) != null && !(e.Node is VoidDirTreeNode)) {
        this.LlenarNodo((DirTreeNode)e.Node);

        //-------------asociamos íconos de carpetas a todos los nodos del sistema

        var libNodos = e.Node.Nodes;

        for(int i = libNodos.Count-1; i >= 0; --i){
          DirTreeNode dn = libNodos[i] as DirTreeNode;
          // Special folders found inside an expanded directory get their special icon by looking
          // up their full path in the static table.
          if(dn != null && ExplorerTreeView._tablaClavesImagen.ContainsKey(dn.GetPathCompleto())){
            string imagen = ExplorerTreeView._tablaClavesImagen[dn.GetPathCompleto()];

            if(!string.IsNullOrEmpty(imagen)){
              dn.SelectedImageKey = imagen;
              dn.ImageKey = imagen;
            }
          }
        }
      }}catch(Exception){
      }

    }

    /// <summary>
    /// Evento generado al hacer clic en un nodo; guarda el directorio o archivo seleccionado.
    /// </summary>
    protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) {
      //obtenemos el nodo clikleado y lo colocamos en el último componente de nodo seleccionado respectivo
      if (e.Node != null) {
        try {
          // Exact type checks decide the selection; virtual files are not FileTreeNode by exact
          // type, so clicking one leaves the selections unchanged.
          if (e.Node.GetType() == typeof(FileTreeNode)) {
            this._archivoSeleccionado = (FileTreeNode)e.Node;
            // Selecting a file also selects its parent directory, so GetPathCompletoSeleccionado
            // prefers the file.
            this._directorioSeleccionado = (DirTreeNode)e.Node.Parent;
          } else if (e.Node.GetType() == typeof(DirTreeNode)) {
            this._directorioSeleccionado = (DirTreeNode)e.Node;
            this._archivoSeleccionado = null;
          } else if (e.Node.GetType() == typeof(SpecialDirTreeNode)) {
            this._directorioSeleccionado = (DirTreeNode)e.Node;
            this._archivoSeleccionado = null;
          } else {
            // Any other node, such as the user node, clears the selected directory but keeps the
            // last selected file.
            _directorioSeleccionado = null;
          }
        } catch (InvalidCastException ic) {
          ic = ic; //acallamos el warning
        }
      }
      base.OnNodeMouseClick(e);
    }


    public event CancelFileNodeEventHandler AddingFileNode;

    protected void raise_AddingFileNode(object sender, CancelFileNodeEventArgs e) {
      // The delegate is copied to a local first so a handler removed between the null check and
      // the call cannot cause a null call.
      CancelFileNodeEventHandler a = this.AddingFileNode;
      if (a != null) {
        a(sender, e);
      }
    }

    /// <summary>
    /// Se lanza justo cuando se remueve una unidad USB
    /// </summary>
    public event DriveEventHandler DriveExtracted;

    protected void raise_DriveExtracted(object sender, DriveEventArgs e) {
      DriveEventHandler a = this.DriveExtracted;
      if (a != null) {
        a(sender, e);
      }
    }

    DirTreeNode _directorioSeleccionado;
    FileTreeNode _archivoSeleccionado;
    string[] _extensiones;
    
    bool _verArchivos;

    //dictionary que almacena un directorio por la clave del nombre unidad.
    Dictionary<string, DirTreeNode> _tablaUnidades;
    
    //dictionary que almacena la clave de imagen por el path de un directorio especial.
    static Dictionary<string, string> _tablaClavesImagen;

    //lista de archivos virtuales insertados en el árbol
    VirtualFileTreeNode[] _tablaVirtual;


    FormDetector _detectorDispositivos;

    bool _esWinVista7;
  }

}
