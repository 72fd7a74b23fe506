/*
 * Base form for dialogs that need localized text: derived classes override LoadCultureResources to
 * fill their captions, and use the protected GetString and enum helpers, which forward to one
 * StringResourceManager per instance. A single static navigator is shared by every dialog. It must
 * be registered before derived code reads DialogNavigator, which otherwise returns null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EvlaRex.Components.Data;
using EvlaRex.Components.Localization;

namespace EvlaRex.Components.Views
{
    public class DialogBase : Form
    {
        private static IDialogNavigator s_dialogNavigator;

        /// <summary>
        /// Built on the first lookup, not in the constructor. The lambda reads ResourceAssembly at
        /// that moment, so assign that field before any dialog looks up a string.
        /// </summary>
        private readonly Lazy<StringResourceManager>
            _resourceManagerLazy = new Lazy<StringResourceManager>(
                () => new StringResourceManager(DialogBase.ResourceAssembly, "SYVITO.Language"));

        public static Assembly ResourceAssembly = System.Reflection.Assembly.GetExecutingAssembly();

        protected DialogBase()
        {

        }

        private StringResourceManager ResourceManager
        {
            get { return _resourceManagerLazy.Value; }
        }

        protected IDialogNavigator DialogNavigator
        {
            get { return s_dialogNavigator; }
        }

        protected virtual void LoadCultureResources()
        {
        }

        public static void RegisterDialogNavigator(IDialogNavigator dialogNavigator)
        {
            s_dialogNavigator = dialogNavigator;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad raises the Load event, so Load handlers already see
            // localized text.
            LoadCultureResources();
            base.OnLoad(e);
        }

        protected string GetString(string name)
        {
            return ResourceManager.GetString(name);
        }

        protected string GetString(string name, params object[] args)
        {
            return ResourceManager.GetString(name, args);
        }

        protected BindableValueList<TEnum> GetBindableFromEnum<TEnum>() where TEnum : struct, IConvertible
        {
            return ResourceManager.GetBindableFromEnum<TEnum>();
        }

        protected BindableValueList<TEnum> GetBindableFromEnum<TEnum>(IEnumerable<TEnum> values) where TEnum : struct, IConvertible
        {
            return ResourceManager.GetBindableFromEnum(values);
        }

        protected string GetStringEnum<TEnum>(TEnum value) where TEnum : struct, IConvertible
        {
            return ResourceManager.GetStringEnum(value);
        }

    }
}
