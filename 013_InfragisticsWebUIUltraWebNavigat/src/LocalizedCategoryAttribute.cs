namespace Infragistics.WebUI.UltraWebNavigator {
    using System;
    using System.ComponentModel;

    /// <include file='../docs/SRDescriptionAttribute.uex' path='docs/doc[@for="LocalizableCategoryAttribute"]/*'/>
    /// <internalonly/>
    /// <devnote> Really need an abstract System.ComponentModel.LocalizeCategoryAttribute
    ///           so the following would be easier to figure out:
    ///            [Category(LDCategory("LD_DATA_CC"))]
    ///           rather than
    ///            [LocalizedCategory("LD_DATA_CC")]
    /// </devnote>
    [AttributeUsage(AttributeTargets.All, AllowMultiple=false)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute {

        public LocalizedCategoryAttribute(string category) : base(category) {
        }

        protected override string GetLocalizedString(string value) {
			return SR.GetString(value) ;
        }
    }

}
