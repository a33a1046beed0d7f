/*
 * Guards page rendering and lays out the page skeleton. Container asks Setup whether the install
 * file is still present, whether the database connection works and whether the forum folder
 * exists, then asks SiteSetting whether the site is closed; the first failing check is reported
 * through WebAlert. Only when every check passes does it add a Header, a SkinItem filled from the
 * Item template, and a Footer. SkinItem passes command events from the template content up to its
 * parents.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using ForumPortal.Config;
using ForumPortal.Utility;
using ForumPortal.Model;
using ForumPortal.BLL;

namespace ForumPortal.Controls
{

    /// <summary>
    /// 局部模板
    /// </summary>

    [
    ParseChildren(true)
    ]
    public class Container : Control, INamingContainer
    {
        #region 模板

        /// <summary>
        /// 当前项模板
        /// </summary>
        ITemplate item;
        //公开属性
        /// <summary>
        /// 当前项
        /// </summary>

        [
        DefaultValue(null),
        TemplateContainer(typeof(Container)),
        Browsable(false),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("元素模板")
        ]

        public ITemplate Item
        {
            get { return item; }
            set { item = value; }
        }
        #endregion

        //重写
        /// <summary>
        /// 构建
        /// </summary>

        protected override void CreateChildControls()
        {
            // Starts true and is cleared by whichever check fails; because of the else-if chain, a
            // later check runs only after the earlier ones pass.
            bool checkOk = true;
            this.Controls.Clear();
            Setup setupBll = new Setup();
            //检查当前论坛是否已经安装
            if (setupBll.InstallFileExist())
            {
                WebAlert.RunError("Install.aspx文件未删除,请手动删除");
                checkOk = false;
            }
            else if (!setupBll.ConnIsFine())
            {
                WebAlert.RunError("数据库连接出错");
                checkOk = false;
            }
            else if (!setupBll.BbsFolderFound())
            {
                WebAlert.RunError("论坛目录不存在");
                checkOk = false;
            }
            else
            {
                //判断论坛是否关闭
                SiteSetting bll = new SiteSetting();
                ForumPortal.Model.SiteInfo siteinfo = bll.GetForeSiteInfo();

                // IsClose is a string flag: only the exact value "1" counts as closed, and any
                // other value leaves the site open.
                if (siteinfo.IsClose == "1")
                {
                    //显示网站已经关闭
                    WebAlert.SiteClose();
                    checkOk = false;
                }
            }
            if (checkOk)
            {
                //创建用户自定义的顶部栏
                Header header = new Header();
                // Controls render in the order they are added, so the header, template body and
                // footer appear in that sequence.
                this.Controls.Add(header);
                SkinItem body = new SkinItem();
                // The template is instantiated inside the SkinItem, so its controls take the
                // SkinItem's naming scope.
                item.InstantiateIn(body);
                this.Controls.Add(body);
                Footer footer = new Footer();
                this.Controls.Add(footer);
            }

        }
    }
    /// <summary>
    /// 一个局部模板内容容器
    /// </summary>
    public class SkinItem : WebControl, INamingContainer
    {
        //重写
        /// <summary>
        /// 冒泡至上一级
        /// </summary>

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            // Only command events are re-raised, with the SkinItem as their source. Returning true
            // marks every bubbled event as handled here, so other event types stop at this
            // control.
            if (args is CommandEventArgs)
                RaiseBubbleEvent(this, args);

            return true;
        }
    }
}
