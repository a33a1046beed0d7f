/*
 * Loads a skin template and adds it as this control's only child. CreateChildControls calls
 * LoadSkin, which joins "skins/", the default skin folder and the skinFileName a subclass set in
 * its constructor, then loads that path through Page.LoadControl. initSkin then lets the subclass
 * find the template's named controls and bind data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.BLL;
using ForumPortal.Model;
using ForumPortal.Utility;

namespace ForumPortal.Controls
{
	public abstract class BaseSkin : System.Web.UI.Control, INamingContainer
	{
		private string skinPath;
		protected string skinFileName;
		private Exception loadError;

		public BaseSkin()
		{
			skinPath = "skins";
		}

		private void GetSkinFolder()
		{
			Styles style = new Styles();
			skinPath = skinPath + "/" + style.GetDefaultSkinFolder() + "/";
		}

		protected override void CreateChildControls()
		{
			Control control = LoadSkin();
			if(control == null) {
				// LoadSkin returns null only after catching a failure, so the exception's message
				// is the skin folder path and its inner exception is the cause.
				throw new Exception(skinPath, loadError);
			}
			initSkin(control);
			this.Controls.Add(control);
		}

		private Control LoadSkin()
		{
			GetSkinFolder();
			if(skinFileName == string.Empty) {
				throw new Exception("没有指定风格模板文件的名称");
			}
			else {
				try {
					Control control;
					string path = skinPath + skinFileName;
					control = this.Page.LoadControl(path);
					if(control == null) {
						throw new Exception("风格模板文件未找到");
					}
					else {
						return control;
					}
				}
				catch(Exception ex) {
					loadError = ex;
					DebugHelper.AddException(ex.Message, "BaseSkin.LoadSkin()");
				}
			}
			return null;
		}

		protected virtual void initSkin(Control skin)
		{
		}
	}
}
