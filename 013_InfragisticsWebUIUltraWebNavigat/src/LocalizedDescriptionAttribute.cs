namespace Infragistics.WebUI.UltraWebNavigator {

    using System;

    using System.ComponentModel;

    /// <include file='../docs/SRDescriptionAttribute.uex' path='docs/doc[@for="LocalizableDescriptionAttribute"]/*'/>
    /// <internalonly/>
    /// <devnote> Really need an abstract System.ComponentModel.LocalizeDescriptionAttribute
    ///           so the following would be easier to figure out:
    ///            [Description(LDDescription("LD_DATA_CC"))]
    ///           rather than
    ///            [LocalizedDescriptionAttribute("LD_DATA_CC")]
    /// </devnote>
    [AttributeUsage(AttributeTargets.All, AllowMultiple=false)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
        private bool loaded = false;

        /// <include file='../docs/LocalizableDescriptionAttribute.uex' path='docs/doc[@for="LocalizableDescriptionAttribute.LocalizableDescriptionAttribute"]/*'/>
        /// <internalonly/>
        public LocalizedDescriptionAttribute(string description) : base(description) {
        }

        /// <include file='../docs/LocalizableDescriptionAttribute.uex' path='docs/doc[@for="LocalizableDescriptionAttribute.Description"]/*'/>
        /// <internalonly/>
        public override string Description {
            get {
                if (!this.loaded) {
                    this.loaded = true;
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }

}
