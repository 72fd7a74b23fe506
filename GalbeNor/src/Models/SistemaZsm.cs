using System;
using System.Data;

namespace GalbeNor.Models {
  public class SistemaZsm {
    #region Variables
    private DataRow _dataRow = null;
    #endregion Variables

    #region Properties
    public short Id {
      get { return Convert.ToInt16(_dataRow["id"]); }
      set { _dataRow["id"] = value; }
    }

    public string Nombre {
      get { return Convert.ToString(_dataRow["nombre"]); }
      set { _dataRow["nombre"] = value; }
    }

    public string Ip {
      get { return Convert.ToString(_dataRow["ip"]); }
      set { _dataRow["ip"] = value; }
    }

    public string Mac {
      get { return Convert.ToString(_dataRow["mac"]); }
      set { _dataRow["mac"] = value; }
    }

		public short PuertoControl {
			get { return Convert.ToInt16(_dataRow["puerto_control"]); }
			set { _dataRow["puerto_control"] = value; }
		}

		public short PuertoTftp {
			get { return Convert.ToInt16(_dataRow["puerto_tftp"]); }
			set { _dataRow["puerto_tftp"] = value;  }
		}

		public string Usuario {
			get { return Convert.ToString(_dataRow["usuario"]); }
			set { _dataRow["usuario"] = value; }
		}

		public string Password {
			get { return Convert.ToString(_dataRow["password"]); }
			set { _dataRow["password"] = value; }
		}

		public bool Autoinicio {
			get { return Convert.ToBoolean(_dataRow["autoinicio"]); }
			set { _dataRow["autoinicio"] = value; }
		}

		public bool Autoreconectar {
			get { return Convert.ToBoolean(_dataRow["autoreconectar"]); }
			set { _dataRow["autoreconectar"] = value; }
		}

		public bool Sincroniza {
			get { return Convert.ToBoolean(_dataRow["sincroniza"]); }
			set { _dataRow["sincroniza"] = value; }
		}

		public bool Autodetectado {
			get { return Convert.ToBoolean(_dataRow["autodetectado"]); }
			set { _dataRow["autodetectado"] = value; }
		}

		public bool LogAlarmas {
			get { return Convert.ToBoolean(_dataRow["log_alarmas"]); }
			set { _dataRow["log_alarmas"] = value; }
		}

		public bool LogMensajes {
			get { return Convert.ToBoolean(_dataRow["log_mensajes"]); }
			set { _dataRow["log_mensajes"] = value; }
		}

		public bool LogInstantaneos {
			get { return Convert.ToBoolean(_dataRow["log_instantaneos"]); }
			set { _dataRow["log_instantaneos"] = value; }
		}

    public int ModoTransferencia {
      get {
        if (_dataRow.IsNull("modo_transferencia")) {
          return 1;
        } else {
          return Convert.ToInt32(_dataRow["modo_transferencia"]);
        }
      }
      set { _dataRow["modo_transferencia"] = value; }
    }
    #endregion Properties

    #region Methods
    public void AcceptChanges() {
      _dataRow.AcceptChanges();
    }
    #endregion Methods

    #region Constructor
    public SistemaZsm(DataRow dataRow) {
      if (dataRow.Table.TableName != "sistemas") {
        throw new System.ArgumentException("La tabla del DataRow no es de la tabla sistemas");
      } else {
        _dataRow = dataRow;
      }
    }
    #endregion Constructor
  }
}
