/*
 * Serves the login captcha as a PNG image. A random four-digit code is drawn in dark blue on a 50
 * by 20 white bitmap. The MD5 hash of the code, never the digits themselves, is stored in the
 * CheckCode cookie and in the session.
 */
namespace ForumPortal.Web
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Web;
	using System.Web.Security;

	/// <summary>
	///		CheckCode 的摘要说明:生成登录验证码图片,并将验证码的MD5存入Cookie CheckCode和Session(登录时以Session中的为准)。
	/// </summary>
	public class CheckCode : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Next(10000) gives 0 to 9999, and the format pads it, so 7 becomes 0007 and the code
			// always has four digits.
			string code = new Random().Next(10000).ToString("0000");
			Response.Cookies["CheckCode"].Value = FormsAuthentication.HashPasswordForStoringInConfigFile(code, "md5");
			Session["CheckCode"] = Response.Cookies["CheckCode"].Value;
			using (Bitmap image = new Bitmap(50, 20))
			using (Graphics g = Graphics.FromImage(image))
			using (Font font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold))
			using (MemoryStream ms = new MemoryStream())
			{
				g.Clear(Color.White);
				g.DrawString(code, font, Brushes.DarkBlue, 2, 1);
				image.Save(ms, ImageFormat.Png);
				// ClearContent drops any markup the page has buffered, so the body holds only the
				// PNG bytes.
				Response.ClearContent();
				Response.ContentType = "image/png";
				Response.BinaryWrite(ms.ToArray());
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
