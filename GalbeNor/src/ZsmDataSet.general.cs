namespace GalbeNor
{
    using System;
    using System.Data;

    public partial class ZsmDataSet
    {
        public generalDataTable general
        {
            get
            {
                return ((generalDataTable)(this.tab_general));
            }
        }

        /// <summary>
        /// Tabla "general" tipada: Select devuelve generalRow[]
        /// </summary>
        public class generalDataTable : System.Data.DataTable
        {
            protected override Type GetRowType()
            {
                return typeof(generalRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new generalRow(builder);
            }
        }

        public class generalRow : System.Data.DataRow
        {
            internal generalRow(DataRowBuilder rb) : base(rb)
            {
            }

            public short flags
            {
                get
                {
                    return ((short)(this["flags"]));
                }
                set
                {
                    this["flags"] = value;
                }
            }

            public String password_general
            {
                get
                {
                    return ((String)(this["password_general"]));
                }
                set
                {
                    this["password_general"] = value;
                }
            }
        }
    }
}
