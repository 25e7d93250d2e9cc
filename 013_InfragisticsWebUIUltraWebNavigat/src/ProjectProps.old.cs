/*
 * Plain property holder for an HTML file name, a component target and a browser target. IsMenu
 * reports whether the component target is one of the three menu kinds.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
    using System;

	[Obsolete("ProjectProps has been deprecated and should not be used")]
	public class ProjectProps
	{
		private string htmlFilename;
		private ComponentTarget componentTarget;
		private BrowserTarget browserTarget;

		public ProjectProps()
		{}

		public string HtmlFilename
		{
			get { return htmlFilename; }
			set { htmlFilename = value; }
		}

		public ComponentTarget ComponentTarget
		{
			get { return componentTarget; }
			set { componentTarget = value; }
		}

		public BrowserTarget BrowserTarget
		{
			get { return browserTarget; }
			set { browserTarget = value; }
		}

		/// <summary>
		/// True only for HorizontalMenu, VerticalMenu and PopupMenu; any other target gives false.
		/// </summary>
		public bool IsMenu()
		{
			if (ComponentTarget == ComponentTarget.HorizontalMenu || 
				ComponentTarget == ComponentTarget.VerticalMenu || 
				ComponentTarget == ComponentTarget.PopupMenu)
			{
				return true;
			}
			return false;
		}
	
	}
}
