/*
 * Base bookmark model that keeps a name and a replacement text in virtual properties, and its
 * Get/Set methods read and write those properties directly. GetOperType reports Unknown and
 * SetImage returns false, so a subclass has to override both to give a bookmark a library and
 * image support.
 */
using System.Drawing;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel
{
    public class BasBookmark : IBookmark
    {
        /// <summary>
        /// 书签名称
        /// </summary>
        public virtual string Name { get; set; }
        /// <summary>
        /// 书签替换文本
        /// </summary>
        public virtual string MarkText { get; set; }

        public virtual OperType GetOperType()
        {
            return OperType.Unknown;
        }

        /// <summary>
        /// 获取书签名称
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return this.Name;
        }

        public void SetName(string name)
        {
            this.Name = name;
        }

        public void SetMarkText(string markText)
        {
            this.MarkText = markText;
        }

        public string GetMarkText()
        {
            return this.MarkText;
        }

        /// <summary>
        /// 设置书签为图片
        /// </summary>
        /// <param name="replaceImage"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public virtual bool SetImage(Image replaceImage, int width, int height)
        {
            // False means no image was set; this base never sets one.
            return false;
        }
    }
}
