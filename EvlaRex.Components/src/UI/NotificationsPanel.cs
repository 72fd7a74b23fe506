/*
 * Shows one notification at a time from an INotificationSource, with a title, a body text, an
 * "n/m" counter, a next chevron and one button per NotificationButton value. Setting
 * NotificationSource first removes the bindings and PropertyChanged handler from the previous
 * source, then binds the labels and Visible properties to the new source's Current and Count and
 * subscribes to PropertyChanged. That handler keeps button visibility and the counter in step with
 * the current notification. The buttons themselves are created on Load. A button click passes its
 * flag to CommitCurrent, and the chevron calls Next.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using EvlaRex.Components.Localization;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Services;

#endregion

namespace EvlaRex.Components.UI {
	public class NotificationsPanel : UserControl {
	    private StringResourceManager _stringManager;
	    private INotificationSource _notificationSource;
	    private IContainer components;
	    private TableLayoutPanel tableLayoutPanel1;
	    private FlowLayoutPanel _flowpanelBotones;
	    private Label _lbTitulo;
	    private Label _lbTexto;
	    private AwesomeIcon _awesomeSiguiente;
	    private Label _lbContador;

	    public NotificationsPanel() {
	        InitializeComponent();
	        // Strings and buttons are created on Load, not in the constructor. In DesignMode the
	        // strings come from this assembly's "SYVITO.Language" resources.
	        Load += (s, e) => {
	            if (DesignMode) {
	                _stringManager = new StringResourceManager(Assembly.GetExecutingAssembly(), "SYVITO.Language");
	            } else {
	                _stringManager = new StringResourceManager();
	            }
                InitializeNotificationButtons();
            };
	    }

		/// <summary>
		/// Root datasource
		/// </summary>
		public INotificationSource NotificationSource {
			get { return _notificationSource; }
			set {
				// Reassigning the same source returns early, so the bindings are not torn down and
				// rebuilt.
				if (_notificationSource == value) {
					return;
				}
				// Changing runs while the field still holds the old source, so it detaches from
				// the old one, and Changed then attaches to the new one.
				OnNotificationSourceChanging();
				_notificationSource = value;
				OnNotificationSourceChanged();
			}
		}

	    /// <summary>
	    /// Disconnect events to previous notification source
	    /// </summary>
	    private void OnNotificationSourceChanging() {
	        if (NotificationSource == null) {
	            return;
	        }
	        // This clears the panel's own Visible binding; the child controls' bindings are
	        // cleared one by one below.
	        ResetBindings();
	        _lbTitulo.DataBindings.Clear();
	        _lbTexto.DataBindings.Clear();
	        _awesomeSiguiente.DataBindings.Clear();
	        _lbContador.DataBindings.Clear();
	        NotificationSource.PropertyChanged -= NotificationSource_PropertyChanged;
	    }

	    /// <summary>
	    /// Setup data binding and helper events
	    /// </summary>
	    private void OnNotificationSourceChanged() {
	        if (NotificationSource == null) {
	            return;
	        }
	        // Both labels bind to the Current notification object itself, and the Format handlers
	        // pick the Title or Text from it, or "" when there is none.
	        _lbTitulo.DataBindings.Add("Text", NotificationSource, "Current").Format += Format_Titulo_Text_Current;
	        _lbTexto.DataBindings.Add("Text", NotificationSource, "Current").Format += Format_Texto_Text_Current;

	        // The chevron and the counter appear only from two notifications up, so Count 1 hides
	        // them and Count 2 shows them.
	        _awesomeSiguiente.DataBindings.Add("Visible", NotificationSource, "Count").Format += Format_Visible_MayorUno;
	        _lbContador.DataBindings.Add("Visible", NotificationSource, "Count").Format += Format_Visible_MayorUno;

	        // The whole panel hides when Count is 0.
	        DataBindings.Add("Visible", NotificationSource, "Count").Format += Format_Visible_NoCero;

	        // This reaches buttons already created on Load; buttons created later set their own
	        // visibility in InitializeNotificationButtons.
	        foreach (var c in _flowpanelBotones.Controls) {
	            SetVisibilityByFlag((Control) c, NotificationSource.Current);
	        }
	        ActualizarEtiquetaContador();

	        // The handler is subscribed only after the initial state has been set.
	        NotificationSource.PropertyChanged += NotificationSource_PropertyChanged;
	    }

	    private void Format_Visible_NoCero(Object sender, ConvertEventArgs e) {
	        e.Value = Convert.ToInt32(e.Value) > 0;
	    }

	    private void Format_Visible_MayorUno(object sender, ConvertEventArgs e) {
	        e.Value = Convert.ToInt32(e.Value) > 1;
	    }

	    private void Format_Titulo_Text_Current(object sender, ConvertEventArgs e) {
	        if (e.Value == null) {
	            e.Value = "";
	            return;
	        }
	        e.Value = (e.Value as Notification).Title;
	    }

	    private void Format_Texto_Text_Current(object sender, ConvertEventArgs e) {
	        if (e.Value == null) {
	            e.Value = "";
	            return;
	        }
	        e.Value = (e.Value as Notification).Text;
	    }

	    private void _awesomeSiguiente_Click(object sender, EventArgs e) {
	        _notificationSource.Next();
	    }

	    /// <summary>
	    /// Hide all buttons that are not present in notification
	    /// </summary>
	    private static void SetVisibilityByFlag(Control button, Notification notification) {
	        if (notification == null) {
	            button.Visible = false;
	            return;
	        }
	        var notificationButton = (NotificationButton) button.Tag;
	        // Buttons is a flag set, and a button shows only when its own flag bit is present in
	        // it.
	        button.Visible = (notification.Buttons & notificationButton) > 0;
	    }

	    private void NotificationSource_PropertyChanged(object sender, PropertyChangedEventArgs e) {
	        // A Current change re-evaluates the buttons and the counter, a Count change updates
	        // only the counter, and other properties are ignored.
	        if (e.PropertyName == "Current") {
	            foreach (var c in _flowpanelBotones.Controls) {
	                SetVisibilityByFlag((Control) c, NotificationSource.Current);
	            }
	            ActualizarEtiquetaContador();
	        } else if (e.PropertyName == "Count") {
	            ActualizarEtiquetaContador();
	        }
	    }

	    private void ActualizarEtiquetaContador() {
	        // CurrentIndex is zero-based, so index 0 with Count 3 shows "1/3".
	        _lbContador.Text = $"{NotificationSource.CurrentIndex + 1}/{NotificationSource.Count}";
	    }

	    private void ButtonFlag_Clicked(object sender, EventArgs e) {
	        // The Tag holds the enum value stored when the button was created.
	        var flag = (NotificationButton) (sender as Button).Tag;
	        NotificationSource.CommitCurrent(flag);
	    }

	    private void InitializeNotificationButtons() {
	        // One button per enum value, with its caption looked up in the resources for that
	        // value.
	        foreach (NotificationButton notificationButton in Enum.GetValues(typeof (NotificationButton))) {
	            var button = new Button {
	                                Text = _stringManager.GetStringEnum(notificationButton),
                                    Tag = notificationButton,
	                                AutoSize = true
	                            };
	            button.Click += ButtonFlag_Clicked;
	            // A source assigned before Load already has its current notification.
	            SetVisibilityByFlag(button, NotificationSource?.Current);
	            _flowpanelBotones.Controls.Add(button);
	        }
	    }

	    protected override void Dispose(bool disposing) {
	        if (disposing && components != null) {
	            components.Dispose();
	        }
	        base.Dispose(disposing);
	    }

	    /// <summary>
	    /// Three columns: counter and chevron, then title and text, then the right-to-left button
	    /// flow spanning both rows.
	    /// </summary>
	    private void InitializeComponent() {
	        tableLayoutPanel1 = new TableLayoutPanel();
	        _flowpanelBotones = new FlowLayoutPanel();
	        _lbTitulo = new Label();
	        _lbTexto = new Label();
	        _awesomeSiguiente = new AwesomeIcon();
	        _lbContador = new Label();
	        tableLayoutPanel1.SuspendLayout();
	        ((ISupportInitialize) _awesomeSiguiente).BeginInit();
	        SuspendLayout();
	        // tableLayoutPanel1
	        tableLayoutPanel1.ColumnCount = 3;
	        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
	        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 79.08961F));
	        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.91038F));
	        tableLayoutPanel1.Controls.Add(_flowpanelBotones, 2, 0);
	        tableLayoutPanel1.Controls.Add(_lbTitulo, 1, 0);
	        tableLayoutPanel1.Controls.Add(_lbTexto, 1, 1);
	        tableLayoutPanel1.Controls.Add(_awesomeSiguiente, 0, 1);
	        tableLayoutPanel1.Controls.Add(_lbContador, 0, 0);
	        tableLayoutPanel1.Dock = DockStyle.Fill;
	        tableLayoutPanel1.Location = new Point(0, 0);
	        tableLayoutPanel1.Name = "tableLayoutPanel1";
	        tableLayoutPanel1.RowCount = 2;
	        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 51.06383F));
	        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 48.93617F));
	        tableLayoutPanel1.Size = new Size(735, 60);
	        tableLayoutPanel1.TabIndex = 0;
	        // _flowpanelBotones
	        _flowpanelBotones.AutoSize = true;
	        _flowpanelBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
	        _flowpanelBotones.Dock = DockStyle.Fill;
	        _flowpanelBotones.FlowDirection = FlowDirection.RightToLeft;
	        _flowpanelBotones.Location = new Point(590, 3);
	        _flowpanelBotones.Margin = new Padding(3, 3, 8, 3);
	        _flowpanelBotones.MinimumSize = new Size(75, 0);
	        _flowpanelBotones.Name = "_flowpanelBotones";
	        tableLayoutPanel1.SetRowSpan(_flowpanelBotones, 2);
	        _flowpanelBotones.Size = new Size(137, 54);
	        _flowpanelBotones.TabIndex = 0;
	        // _lbTitulo
	        _lbTitulo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
	        _lbTitulo.AutoSize = true;
	        _lbTitulo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
	        _lbTitulo.Location = new Point(35, 8);
	        _lbTitulo.Name = "_lbTitulo";
	        _lbTitulo.Size = new Size(549, 13);
	        _lbTitulo.TabIndex = 1;
	        _lbTitulo.Text = "label1";
	        // _lbTexto
	        _lbTexto.Anchor = AnchorStyles.Left | AnchorStyles.Right;
	        _lbTexto.AutoSize = true;
	        _lbTexto.Location = new Point(35, 38);
	        _lbTexto.Name = "_lbTexto";
	        _lbTexto.Size = new Size(549, 13);
	        _lbTexto.TabIndex = 2;
	        _lbTexto.Text = "label2";
	        // _awesomeSiguiente
	        _awesomeSiguiente.ActiveColor = Color.Black;
	        _awesomeSiguiente.Anchor = AnchorStyles.None;
	        _awesomeSiguiente.BackColor = Color.Transparent;
	        _awesomeSiguiente.IconType = IconType.ChevronRight;
	        _awesomeSiguiente.InActiveColor = Color.DimGray;
	        _awesomeSiguiente.Location = new Point(3, 33);
	        _awesomeSiguiente.Name = "_awesomeSiguiente";
	        _awesomeSiguiente.Size = new Size(26, 24);
	        _awesomeSiguiente.TabIndex = 3;
	        _awesomeSiguiente.TabStop = false;
	        _awesomeSiguiente.Click += _awesomeSiguiente_Click;
	        // _lbContador
	        _lbContador.Anchor = AnchorStyles.None;
	        _lbContador.AutoSize = true;
	        _lbContador.Location = new Point(4, 8);
	        _lbContador.Name = "_lbContador";
	        _lbContador.Size = new Size(24, 13);
	        _lbContador.TabIndex = 4;
	        _lbContador.Text = "1/2";
	        // NotificationsPanel
	        AutoScaleDimensions = new SizeF(6F, 13F);
	        AutoScaleMode = AutoScaleMode.Font;
	        Controls.Add(tableLayoutPanel1);
	        Name = "NotificationsPanel";
	        Size = new Size(735, 60);
	        tableLayoutPanel1.ResumeLayout(false);
	        tableLayoutPanel1.PerformLayout();
	        ((ISupportInitialize) _awesomeSiguiente).EndInit();
	        ResumeLayout(false);
	    }
	}
}
