/*
 * Manages the MDI children of one shell form through a singleton, which Initialize must create
 * before Current is used. Forms added with AddMdi get closing and disposed handlers. Forms
 * implementing IMdiLifecycle are told when they activate and deactivate, and may turn a user close
 * into a hide. RemoveMdi and CloseMdi detach a child so that closing it bypasses that handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers {
	public class WindowManager : IWindowManager {
		#region Singleton
		private static WindowManager _instance;
		public static WindowManager Current {
			get {
				return _instance;
			}
		}
		public static void Initialize(Form shell) {
			_instance = new WindowManager(shell);
		}
		#endregion

		private readonly Form _shell;

		public event FormAddedEventHandler FormAdded;

		private WindowManager(Form shell) {
			_shell = shell;
		}

		public bool IsMdiChild<T>() {
			return _shell.MdiChildren.OfType<T>().Any();
		}

		private Form FirstChildOf<T>() where T : Form {
			// First throws InvalidOperationException when the shell has no child of type T, so the
			// generic Show, Hide and ToggleVisible throw as well.
			return _shell.MdiChildren.OfType<T>().First();
		}

		public void Show<T>() where T : Form {
			Show(FirstChildOf<T>());
		}

		public void Hide<T>() where T : Form {
			Hide(FirstChildOf<T>());
		}

		public void ToggleVisible<T>() where T : Form {
			ToggleVisible(FirstChildOf<T>());
		}

		public void Show(Form mdiForm) {
			mdiForm.Show();
			// ActivateMdi runs only for forms parented to this shell, after Show and before
			// Activate.
			if(IsMdiChildOfShell(mdiForm)) {
				var lifeCycle = mdiForm as IMdiLifecycle;
				if(lifeCycle != null) lifeCycle.ActivateMdi();
			}
			mdiForm.Activate();
		}

		public void Hide(Form mdiForm) {
			// Forms not parented to the shell are closed and disposed; only shell children are
			// merely hidden.
			if(!IsMdiChildOfShell(mdiForm)) {
				mdiForm.Close();
				mdiForm.Dispose();
				return;
			}
			mdiForm.Hide();
		}

		public void ToggleVisible(Form mdiForm) {
			// ReSharper disable once RedundantBoolCompare
			if(mdiForm.Visible == false) Show(mdiForm);
			else Hide(mdiForm);
		}

		public void AddMdi(Form mdiForm, bool showNow = false) {
			if(_shell.MdiChildren.Contains(mdiForm)) {
				return;
			}
			mdiForm.MdiParent = _shell;
			mdiForm.FormClosing += MdiForm_FormClosing;
			mdiForm.Disposed += MdiForm_Disposed;
			// FormAdded is raised after the parent and handlers are set, and before any show.
			if(FormAdded != null) FormAdded(this, new FormAddedEventArgs(mdiForm));
			if(showNow) {
				Show(mdiForm);
			}
		}

		private bool IsMdiChildOfShell(Form form) {
			return form.MdiParent == _shell;
		}

		private void MdiForm_Disposed(object sender, EventArgs e) {
			var form = (Form)sender;
			form.FormClosing -= MdiForm_FormClosing;
			form.Disposed -= MdiForm_Disposed;
		}

		private void MdiForm_FormClosing(object sender, FormClosingEventArgs e) {
			var childForm = (Form)sender;
			var exitApplication = true;
			var lifeCycle = childForm as IMdiLifecycle;

			if(lifeCycle != null) {
				lifeCycle.DeactivateMdi();
				var stayAlive = lifeCycle.RequestClose();
				// A false RequestClose result cancels the close and hides the form, unless the
				// application is exiting or the MDI parent is closing; those closes go ahead.
				if(stayAlive == false && e.CloseReason != CloseReason.ApplicationExitCall &&
					e.CloseReason != CloseReason.MdiFormClosing) {
					exitApplication = false;
					e.Cancel = true;
					Hide(childForm);
				}
			}

			// Every close not turned into a hide disposes the form once FormClosed fires, which in
			// turn runs MdiForm_Disposed.
			if(exitApplication) childForm.FormClosed += (_, __) => childForm.Dispose();
		}

		public Form GetMdi<T>() {
			return _shell.MdiChildren.FirstOrDefault(child => child is T);
		}

		public IEnumerable<T> MdiOfType<T>() {
			return _shell.MdiChildren.OfType<T>();
		}

		public void RemoveMdi(Form mdiForm) {
			if(!_shell.MdiChildren.Contains(mdiForm)) return;
			mdiForm.FormClosing -= MdiForm_FormClosing;
			mdiForm.Disposed -= MdiForm_Disposed;
			mdiForm.MdiParent = null;
		}

		public void CloseMdi(Form mdiForm) {
			if(!_shell.MdiChildren.Contains(mdiForm)) return;
			// Detaching first means MdiForm_FormClosing does not run, so the close cannot be
			// turned into a hide.
			// Hidden first, so the detached child is not shown again as a window of its own (Mono's
			// MDI code throws when such a window moves).
			mdiForm.Hide();
			RemoveMdi(mdiForm);
			var lifcycle = mdiForm as IMdiLifecycle;
			// Because MdiForm_FormClosing is detached, DeactivateMdi is called here instead.
			if(lifcycle != null) lifcycle.DeactivateMdi();
			mdiForm.Close();
		}
	}
}
