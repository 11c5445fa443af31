/*
 * Builds Word documents with Aspose.Words and marks exam-style pages with vertical seal or binding
 * lines, each drawn as a borderless, transparent text box placed relative to the page. An instance
 * wraps one Document and its DocumentBuilder: HTML goes in through the builder, then SaveAs writes
 * the document to disk, reads the bytes back and hands them with the file name to
 * ExportUtil.WebExportFile. The static WriteSealLine overloads fill in defaults and lead into one
 * method that puts the caller's text box on the first page and then picks a style helper from the
 * line_style code "1" to "5". When every page is requested, each style helper walks the first
 * section's paragraphs with a LayoutCollector and anchors a new shape in the first paragraph that
 * reaches each new page, updating the page layout after each insert. InsertPicture stands apart
 * and places an image at a page-relative position parsed from a "top,left" string.
 */
using System;
using System.Text;
using System.IO;
using System.Data.Common;
using System.Web;

using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Layout;

using Nature.Common;


namespace Nature.Common.Export
{
    /// <summary>
    /// Instance members work on the private document made in the constructor. The static members
    /// work on a Document passed in, or reached through a paragraph, so seal lines drawn on another
    /// document reach _DOC only if that same object is passed.
    /// </summary>
    public class WordBuilder
    {
        /// <summary>
        /// The document this instance builds: InsertHtml fills it and SaveAs writes it out.
        /// </summary>
        private Aspose.Words.Document _DOC;
        /// <summary>
        /// Builder bound to _DOC in the constructor, so its cursor decides where inserted HTML
        /// lands. Neither field is reassigned after construction.
        /// </summary>
        private Aspose.Words.DocumentBuilder _Builder;

        /// <summary>
        /// Starts from a new blank document and attaches the builder to that same object; if the
        /// builder wrapped any other document, inserted HTML would not appear in what SaveAs saves.
        /// </summary>
        public WordBuilder()
        {
            _DOC = new Document();
            _Builder = new DocumentBuilder(_DOC);
        }

        public void InsertHtml(string strHtml)
        {
            // Content goes in at the builder's current cursor, so repeated calls append in call
            // order. No exception is caught here, so HTML or layout errors reach the caller.
            _Builder.InsertHtml(strHtml);
        }

        /// <summary>
        /// 添加学校密封线
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="textLogin">文本内容</param>
        /// <param name="fontName">字体名称</param>
        /// <param name="font_size">字体大小</param>
        /// <param name="line_style">密封线类型(1：普通型 2：无人文字型 3：装订线  4：横向密封线  5 横向装订线)</param>
        public static void WriteSealLine(Aspose.Words.Document doc, string textLogin, string font, double font_size, string line_style)
        {
            // Fixes isDoublePage to false, so every line goes on the left side. Through the next
            // overloads it also means a non-bold font and drawing on every page.
            WriteSealLine(doc, textLogin, font, font_size, line_style, false);
        }

        /// <summary>
        /// 添加学校密封线
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="textLogin">文本内容</param>
        /// <param name="fontName">字体名称</param>
        /// <param name="font_size">字体大小</param>
        /// <param name="line_style">密封线类型(1：普通型 2：无人文字型 3：装订线  4：横向密封线  5 横向装订线)</param>
        /// <param name="isDoublePage">是否奇偶页替换内容</param>        
        public static void WriteSealLine(Aspose.Words.Document doc, string textLogin, string fontName, double font_size, string line_style, bool isDoublePage)
        {
            // Passes an empty font_weight. The main overload turns Bold on only for a non-empty
            // value, so the text stays regular weight.
            WriteSealLine(doc, textLogin, fontName, "", font_size, line_style, isDoublePage);
        }

        /// <summary>
        /// 添加学校密封线
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="textLogin">文本内容</param>
        /// <param name="fontName">字体名称</param>
        /// <param name="font_size">字体大小</param>
        /// <param name="font_weight">字体粗细（加粗[普通设为""]）</param>
        /// <param name="line_style">密封线类型(1：普通型 2：无人文字型 3：装订线  4：横向密封线  5 横向装订线)</param>
        /// <param name="isDoublePage">是否奇偶页替换内容</param>
        public static void WriteSealLine(Aspose.Words.Document doc, string textLogin, string fontName, string font_weight, double font_size, string line_style, bool isDoublePage)
        {
            // Fixes isEveryPage to true, so the chosen style is repeated on each later page the
            // layout walk finds, not only on page one.
            WriteSealLine(doc, textLogin, fontName, font_weight, font_size, line_style, isDoublePage, true);
        }

        /// <summary>
        /// 添加学校密封线
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="textLogin">文本内容</param>
        /// <param name="fontName">字体名称</param>
        /// <param name="font_size">字体大小</param>
        /// <param name="font_weight">字体粗细（加粗[普通设为""]）</param>
        /// <param name="line_style">密封线类型(1：普通型 2：无人文字型 3：装订线  4：横向密封线  5 横向装订线)</param>
        /// <param name="isDoublePage">是否奇偶页替换内容</param>
        /// <param name="isEveryPage">是否每页都存放</param>
        public static void WriteSealLine(Aspose.Words.Document doc, string textLogin, string fontName, string font_weight, double font_size, string line_style, bool isDoublePage, bool isEveryPage)
        {
            // Everything runs inside one try block. Any exception from building shapes, from the
            // style helpers or from their rethrown layout errors is logged and swallowed. The
            // caller gets no signal, and shapes added before the failure stay in the document.
            try
            {
                // The caller's text box sits 20 points from the page's left edge whatever the
                // margins are, because its horizontal position is measured from the page.
                int x = 20; ;
                double left = x;

                //图片的宽度
                Shape wordShape = new Shape(doc, ShapeType.TextBox);
                //图片宽度
                wordShape.Width = 30;
                // The height covers only the band between the top and bottom margins. Example: an
                // 841.9-point page with 72-point margins gives 697.9 points, starting 72 points
                // down.
                double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
                double top = doc.FirstSection.PageSetup.TopMargin;               

                //图片的高度   = 页高 - 上边距 - 下边距
                wordShape.Height = height;
                //绝对定位左右位置
                wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
                wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
                // BottomToTop flow runs the text along the tall 30-point-wide box, so it reads
                // upward beside the page content.
                wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;

                //创建文字块
                Paragraph p1 = new Paragraph(doc);
                //图片水平翻转
                wordShape.FlipOrientation = FlipOrientation.Horizontal;
                p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;//段落居中
                //不显示文字框
                p1.ParagraphFormat.Borders.LineStyle = LineStyle.None;
                p1.ParagraphFormat.Borders.LineWidth = 0;

                Run t1 = new Run(doc, textLogin);
                // The font name and bold are applied only when given. A null or empty name keeps
                // the document's default font. Any non-empty font_weight, whatever its content,
                // makes the run bold.
                if (!string.IsNullOrEmpty(fontName))
                {
                    t1.Font.Name = fontName;
                }
                if (!string.IsNullOrEmpty(font_weight))
                {
                    t1.Font.Bold = true;
                }
                t1.Font.Size = font_size;
                p1.AppendChild(t1);
                wordShape.AppendChild(p1);

                //图片垂直方向底端与文本行下边线之间的距离
                wordShape.Top = top;
                //图片出现的位置，相对于左上角的x偏移量
                wordShape.Left = left;
                // With no outline and a fully transparent fill, only the text is visible and the
                // box does not hide page content under it.
                wordShape.Stroke.On = false;
                wordShape.Fill.Opacity = 0;
                //设置文本框边框的大小
                wordShape.TextBox.InternalMarginBottom = 0;
                wordShape.TextBox.InternalMarginLeft = 0;
                wordShape.TextBox.InternalMarginTop = 0;
                wordShape.TextBox.InternalMarginRight = 0;

                // The box is anchored in the first body paragraph of the first section, so it
                // appears on the page holding that paragraph, normally page one. If the body has
                // no paragraph, this append throws and the outer catch logs it.
                doc.FirstSection.Body.FirstParagraph.AppendChild(wordShape);

                // line_style is matched as an exact string. Any other value, including the empty
                // string the two-argument overload passes, draws no line and leaves only the
                // caller's text box.
                if (line_style == "1")
                {//密封线普通形式
                    WriteSealLine_Style1(doc, isDoublePage, isEveryPage);
                }
                else if (line_style == "2")
                {//无人文字型
                    WriteSealLine_Style2(doc, isDoublePage, isEveryPage);
                }
                else if (line_style == "3")
                {//装订线
                    WriteSealLine_Style3(doc, isDoublePage, isEveryPage);
                }
                else if (line_style == "4")
                {//横向密封线  
                    WriteSealLine_Style4(doc, isDoublePage, isEveryPage);
                }
                else if (line_style == "5")
                {//横向装订线  
                    WriteSealLine_Style5(doc, isDoublePage, isEveryPage);
                }

            }
            catch (Exception exc)
            {
                // Message and stack trace are logged as one string and the exception goes no
                // further.
                Logger.Log(Logger.LEVEL._ERROR, "WordBuilder.WriteSealLine", "写密封线时发生异常！" + exc.Message + exc.StackTrace);
            }
        }


        /// <summary>
        /// 横向装订线
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="isDoublePage"></param>
        /// <param name="isEveryPage"></param>
        private static void WriteSealLine_Style5(Aspose.Words.Document doc, bool isDoublePage, bool isEveryPage)
        {
            // Horizontal binding style. It draws the Style5 line on the left of page one, anchored
            // in the first body paragraph, and goes on to later pages only when isEveryPage is
            // set.
            double height = doc.FirstSection.PageSetup.PageHeight;
            double top = doc.FirstSection.PageSetup.TopMargin;
            double bottom = doc.FirstSection.PageSetup.BottomMargin;
            double left = doc.FirstSection.PageSetup.TopMargin;

            WriteLine_Style5(doc, doc.FirstSection.Body.FirstParagraph, "left");

            if (!isEveryPage)
            {
                // Returning here leaves a single line, on page one only.
                return;
            }
            //-----------------------------------------------------------

            LayoutCollector ltCollector = new LayoutCollector(doc);

            // Only direct children of the first section's body are walked. Runs inside tables or
            // in later sections are not examined, so a page holding only such content gets no line
            // of its own.
            NodeCollection nodes = doc.Sections[0].Body.ChildNodes;
            // maxPage starts at 1 because page one already has its line from the call above; a run
            // must end on a later page to add a shape.
            int maxPage = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                if (node.NodeType.ToString() == "Paragraph")//判断节点是否是段落类型
                {
                    Paragraph para = node as Paragraph;

                    foreach (Node runNode in para.ChildNodes)
                    {
                        if (runNode.NodeType.ToString() == "Run")//判断节点是否是文本段类型
                        {
                            Run pRun = runNode as Run;
                            //利用LayoutCollector 获取当前元素在哪一页 
                            int startPageIndex = 0, endPageIndex = 0;
                            try
                            {
                                // The end page is the one used, so a run that crosses a page break
                                // counts for the page where it finishes.
                                startPageIndex = ltCollector.GetStartPageIndex(runNode);
                                endPageIndex = ltCollector.GetEndPageIndex(runNode);
                            }
                            catch (Exception exc)
                            {
                                Logger.Log(Logger.LEVEL._INFO, "WriteSealLine_Style5", "读取Run的StartPage,EndPage时异常" + exc.Message + exc.StackTrace);
                                // The exception is rethrown after logging, which ends the walk.
                                // When the call comes from WriteSealLine, the outer catch logs it
                                // again and the lines already added stay.
                                throw exc;
                            }

                            // Each page gets at most one shape because maxPage moves up to the
                            // page just handled. Example: runs ending on pages 1, 1, 2, 2, 3 add
                            // shapes at the first run ending on page 2 and the first ending on
                            // page 3. If runs jump from page 2 straight to 4, page 3 gets no
                            // shape.
                            if (endPageIndex > maxPage)
                            {
                                maxPage = endPageIndex;
                                //判断奇偶页面替换页眉  
                                if (isDoublePage)
                                {
                                    // With isDoublePage, even pages take the line on the right
                                    // edge and odd pages on the left. Example: page 2 goes right,
                                    // page 3 goes left.
                                    if (endPageIndex % 2 == 0)
                                    {//如果是偶数页替换
                                        Console.WriteLine("第" + endPageIndex + "页，Right:" + pRun.GetText());
                                        // AppendChild adds the shape as the last child of the
                                        // paragraph holding the run, so the shape is anchored at
                                        // that paragraph's end.
                                        WriteLine_Style5(doc, para, "right");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "密封线内禁止答题");
                                    }
                                    else
                                    {
                                        Console.WriteLine("第" + endPageIndex + "页，Left" + pRun.GetText());
                                        WriteLine_Style5(doc, para, "left");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                    }
                                }
                                else
                                {
                                    WriteLine_Style5(doc, para, "left");
                                    Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                }
                                try
                                {
                                    // The page layout is rebuilt after each inserted shape. A
                                    // failure here is only logged, and the walk goes on with the
                                    // next run.
                                    doc.UpdatePageLayout();
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log(Logger.LEVEL._ERROR, "WriteSealLine_Style5", "UpdatePageLayout异常！" + exc.Message + exc.StackTrace);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 写密封线-无人文字型-左侧
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="p"></param>
        /// <param name="text"></param>
        private static void WriteLeftLine_style2(Aspose.Words.Document doc, Paragraph p, string text)
        {
            // Left-edge box for the text-only style on later pages. It has the same 30-point width
            // and band height as the page-one box, and its text flows bottom to top. No font is
            // set on the run, so it takes the font from its paragraph's formatting.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;


            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 30;

            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
                                                                                         //图片水平翻转

            wordShape.FlipOrientation = FlipOrientation.Horizontal;


            wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            //段落居中
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;


            Run t1 = new Run(doc, text);
            p1.AppendChild(t1);
            //预留近文本框右侧的边距
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;

            wordShape.AppendChild(p1);

            //图片垂直方向底端与文本行下边线之间的距离
            wordShape.Top = top;

            //图片出现的位置，相对于左上角的x偏移量
            if (doc.FirstSection.PageSetup.PageWidth > 1000)
            {
                // Pages wider than 1000 points, such as A3 landscape at about 1190.6, put the box
                // 25 points left of the left margin; narrower pages use 30. Example: a 90-point
                // left margin gives a left edge of 65 or 60.
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 25;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 30;
            }


            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;
            // The box is appended to p, not to the first paragraph, so it shows on the page where
            // p is laid out.
            p.AppendChild(wordShape);
        }

        /// <summary>
        /// 写密封线-无人文字型-右侧
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="p"></param>
        /// <param name="text"></param>
        private static void WriteRightLine_style2(Aspose.Words.Document doc, Paragraph p, string text)
        {
            // Right-edge box used on even pages when isDoublePage is set. Its text flows top to
            // bottom, the opposite way from the left-hand box, and the run is fixed to 黑体 at 12
            // points.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;

            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 30;

            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
                                                                                         //图片水平翻转
            wordShape.FlipOrientation = FlipOrientation.Horizontal;

            wordShape.TextBox.LayoutFlow = LayoutFlow.TopToBottom;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            //段落居中
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;


            Run t1 = new Run(doc, text);
            t1.Font.Name = "黑体";
            t1.Font.Size = 12;
            p1.AppendChild(t1);
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;
            wordShape.AppendChild(p1);

            //图片垂直方向底端与文本行下边线之间的距离
            wordShape.Top = doc.FirstSection.PageSetup.TopMargin;

            //图片出现的位置，相对于左上角的x偏移量
            if (doc.FirstSection.PageSetup.PageWidth > 1000)
            {
                // Both branches give the same offset: 10 points left of the right margin's inner
                // edge. Example: a 595.3-wide page with a 90-point right margin puts the left edge
                // at 495.3, so the 30-point box reaches 525.3, into the margin.
                wordShape.Left = doc.FirstSection.PageSetup.PageWidth - doc.FirstSection.PageSetup.RightMargin - 10;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.PageWidth - doc.FirstSection.PageSetup.RightMargin - 10;
            }
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;
            p.AppendChild(wordShape);
        }

        /// <summary>
        /// 密封线类型(1：普通型)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="isDoublePage"></param>
        private static void WriteSealLine_Style1(Aspose.Words.Document doc, bool isDoublePage, bool isEveryPage)
        {
            // Ordinary style. Page one gets a fixed warning-text box plus a dashed line from
            // WriteLine_Style1, both anchored in the first paragraph. Later pages, if requested,
            // get only the dashed line.
            int x = 20; ;
            double left = x;
            // Same band height as the caller's box, so the warning box lines up with it from top
            // margin to bottom margin.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;
            //图片的宽度
            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 30;
            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
            wordShape.FlipOrientation = FlipOrientation.Horizontal;//图片水平翻转
            wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;//段落居中

            // Wide spaces between the characters spread the fixed text along the tall box, which
            // sits 45 points from the page edge (x + 25), 25 points right of the caller's box.
            Run t1 = new Run(doc, "密        封        线        内       禁        止        答        题");
            t1.Font.Name = "宋体";
            t1.Font.Size = 10.5;//8,9,10.5,被字体文件限制了大小
            p1.AppendChild(t1);
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;
            wordShape.AppendChild(p1);
            //图片垂直方向底端与文本行下边线之间的距离
            wordShape.Top = top;
            //图片出现的位置，相对于左上角的x偏移量
            wordShape.Left = x + 25;
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;

            // Anchored in the first paragraph before the line is drawn, so both page-one shapes
            // sit with the caller's box.
            doc.FirstSection.Body.FirstParagraph.AppendChild(wordShape);

            // Page one gets the left-side line whatever isDoublePage is, matching the odd-page
            // rule used in the walk.
            WriteLine_Style1(doc, doc.FirstSection.Body.FirstParagraph, "left");
            //逐页插入密封线
            if (!isEveryPage)
            {//如果不是所有页插入，即结束。
                return;
            }
            //-----------------------------------------------------------

            //收集分页符  
            LayoutCollector ltCollector = new LayoutCollector(doc);

            // Same walk as the Style5 helper: direct body paragraphs only, one line for the first
            // run found ending on each new page, even pages on the right when isDoublePage is set.
            NodeCollection nodes = doc.Sections[0].Body.ChildNodes;
            int maxPage = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                if (node.NodeType.ToString() == "Paragraph")//判断节点是否是段落类型
                {
                    Paragraph para = node as Paragraph;

                    foreach (Node runNode in para.ChildNodes)
                    {
                        if (runNode.NodeType.ToString() == "Run")//判断节点是否是文本段类型
                        {
                            Run pRun = runNode as Run;
                            //利用LayoutCollector 获取当前元素在哪一页 
                            int startPageIndex = 0, endPageIndex = 0;
                            try
                            {
                                startPageIndex = ltCollector.GetStartPageIndex(runNode);
                                endPageIndex = ltCollector.GetEndPageIndex(runNode);
                            }
                            catch (Exception exc)
                            {
                                Logger.Log(Logger.LEVEL._INFO, "WriteSealLine", "读取Run的StartPage,EndPage时异常" + exc.Message + exc.StackTrace);
                                // The rethrow stops adding lines to any further page; lines
                                // already placed stay in the document.
                                throw exc;
                            }

                            if (endPageIndex > maxPage)
                            {
                                maxPage = endPageIndex;
                                //判断奇偶页面替换页眉  
                                if (isDoublePage)
                                {
                                    if (endPageIndex % 2 == 0)
                                    {//如果是偶数页替换
                                        Console.WriteLine("第" + endPageIndex + "页，Right:" + pRun.GetText());
                                        // The right-hand line comes from the same helper; only the
                                        // position argument changes its edge.
                                        WriteLine_Style1(doc, para, "right");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "密封线内禁止答题");
                                    }
                                    else
                                    {
                                        Console.WriteLine("第" + endPageIndex + "页，Left" + pRun.GetText());
                                        WriteLine_Style1(doc, para, "left");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                    }
                                }
                                else
                                {
                                    WriteLine_Style1(doc, para, "left");
                                    Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                }
                                try
                                {
                                    // Runs once per added line, so a document of n pages rebuilds
                                    // its layout up to n - 1 times.
                                    doc.UpdatePageLayout();
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log(Logger.LEVEL._ERROR, "WriteSealLine_Style1", "UpdatePageLayout异常！" + exc.Message + exc.StackTrace);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 插入图片
        /// </summary>
        /// <param name="para"></param>
        /// <param name="fileName"></param>
        /// <param name="position"></param>
        /// <param name="size"></param>
        public static void InsertPicture(Paragraph para, string fileName, string position, double size)
        {
            // Places an image of size by size points at the page position named by position. It
            // anchors the image in the first paragraph of the document's first section; para only
            // supplies the document. Nothing here catches exceptions.
            Document doc = para.Document as Document;

            // position is "top,left" in whole points. A missing second value throws
            // IndexOutOfRangeException, and a non-integer part throws FormatException from
            // Convert.ToInt32.
            string[] strPositon = position.Split(',');
            int top = Convert.ToInt32(strPositon[0]);
            int left = Convert.ToInt32(strPositon[1]);
            double _left = left, _top = top;
            // A negative value counts from the far edge and also subtracts the image size, so the
            // image stays on the page. Example: position "-20,-30" with size 50 on a 595.3 by
            // 841.9 page gives top 841.9 - 20 - 50 = 771.9 and left 595.3 - 30 - 50 = 515.3.
            if (top < 0)
            {
                _top = doc.FirstSection.PageSetup.PageHeight + top - size;
            }
            if (left < 0)
            {
                _left = doc.FirstSection.PageSetup.PageWidth + left - size;
            }
            //临时水印 
            Shape tempWaterMarking = new Shape(doc, ShapeType.TextBox);
            tempWaterMarking.Width = size;
            tempWaterMarking.Height = size;

            tempWaterMarking.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;
            tempWaterMarking.RelativeVerticalPosition = RelativeVerticalPosition.Page;

            tempWaterMarking.FlipOrientation = FlipOrientation.Horizontal;
            Paragraph p1 = new Paragraph(doc);

            Shape settingImage = new Shape(doc, ShapeType.Image);
            // SetImage loads the file at this point, so a missing or unreadable file fails here
            // before anything is added to the document.
            settingImage.ImageData.SetImage(fileName);
            settingImage.Width = size;
            settingImage.Height = size;
            settingImage.Left = _left;
            settingImage.Top = _top;
            // Page-relative positioning makes _left and _top offsets from the page's top-left
            // corner, not from the margins.
            settingImage.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;
            settingImage.RelativeVerticalPosition = RelativeVerticalPosition.Page;
            // The image goes into the document's first paragraph, so it shows on the page holding
            // that paragraph, whatever para was passed.
            doc.Sections[0].Body.Paragraphs[0].AppendChild(settingImage);
        }


        /// <summary>
        /// 密封线类型(3：装订线 左右水印)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="isDoublePage"></param>
        private static void WriteSealLine_Style3(Aspose.Words.Document doc, bool isDoublePage, bool isEveryPage)
        {
            // Binding style. It draws WriteLine_Style3's dashed-border box on the left of page
            // one, then, when isEveryPage is set, walks the pages like the other styles and adds
            // one box per later page.
            double height = doc.FirstSection.PageSetup.PageHeight;
            double top = doc.FirstSection.PageSetup.TopMargin;
            double bottom = doc.FirstSection.PageSetup.BottomMargin;
            double left = doc.FirstSection.PageSetup.TopMargin;

            WriteLine_Style3(doc, doc.FirstSection.Body.FirstParagraph, "left");

            if (!isEveryPage)
            {
                return;
            }
            //-----------------------------------------------------------

            //收集分页符  
            LayoutCollector ltCollector = new LayoutCollector(doc);

            // The walk reads the layout captured by this collector; each added box is followed by
            // UpdatePageLayout further down.
            NodeCollection nodes = doc.Sections[0].Body.ChildNodes;
            int maxPage = 1;

            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                if (node.NodeType.ToString() == "Paragraph")//判断节点是否是段落类型
                {
                    Paragraph para = node as Paragraph;

                    foreach (Node runNode in para.ChildNodes)
                    {
                        if (runNode.NodeType.ToString() == "Run")//判断节点是否是文本段类型
                        {
                            Run pRun = runNode as Run;
                            //利用 LayoutCollector 获取当前元素在哪一页
                            int startPageIndex = 0, endPageIndex = 0;
                            try
                            {
                                startPageIndex = ltCollector.GetStartPageIndex(runNode);
                                endPageIndex = ltCollector.GetEndPageIndex(runNode);
                            }
                            catch (Exception exc)
                            {
                                Logger.Log(Logger.LEVEL._INFO, "WriteSealLine_Style3", "读取Run的StartPage,EndPage时异常" + exc.Message + exc.StackTrace);
                                throw exc;
                            }


                            //获取当前元素在哪一页
                            if (endPageIndex > maxPage)
                            {
                                maxPage = endPageIndex;

                                //判断奇偶页面替换页眉  
                                if (isDoublePage)
                                {
                                    // Even pages get the right-edge box with downward text and odd
                                    // pages the left-edge box with upward text, as chosen inside
                                    // WriteLine_Style3.
                                    if (endPageIndex % 2 == 0)
                                    {//如果是偶数页替换
                                        Console.WriteLine("第" + endPageIndex + "页，Right:" + pRun.GetText());
                                        WriteLine_Style3(doc, para, "right");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "密封线内禁止答题");
                                    }
                                    else
                                    {
                                        Console.WriteLine("第" + endPageIndex + "页，Left" + pRun.GetText());
                                        WriteLine_Style3(doc, para, "left");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                    }
                                }
                                else
                                {
                                    WriteLine_Style3(doc, para, "left");
                                    Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                }
                                try
                                {
                                    doc.UpdatePageLayout();
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log(Logger.LEVEL._ERROR, "WriteSealLine_Style3", "UpdatePageLayout异常！" + exc.Message + exc.StackTrace);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 写密封线-装订线
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="p"></param>
        /// <param name="position"></param>
        private static void WriteLine_Style3(Aspose.Words.Document doc, Paragraph p, string position)
        {
            // Builds a 30-point-wide box spanning the band between the margins, holding bold
            // 12-point binding text between dashed top and bottom paragraph borders. Position
            // "right" puts it by the right margin; any other value puts it by the left margin.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;

            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            wordShape.Top = top;
            //图片宽度
            wordShape.Width = 30;

            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
                                                                                         //图片水平翻转            
            wordShape.FlipOrientation = FlipOrientation.Horizontal;
            // This flow is replaced below once the side is known.
            wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            //段落居中
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            string text1 = "装    订     线";
            Run t1 = new Run(doc, text1);
            t1.Font.Name = "Times New Roman";
            // NameFarEast applies to the Chinese characters and Name to Latin text, so a mixed run
            // uses both fonts.
            t1.Font.NameFarEast = "宋体";
            t1.Font.Size = 12;
            t1.Font.Bold = true;
            p1.AppendChild(t1);

            Run t2 = new Run(doc, "Blank");
            t2.Font.Name = "Times New Roman";
            t2.Font.NameFarEast = "宋体";
            t2.Font.Size = 18;
            // The white 18-point run comes after the visible text. On a white page it shows
            // nothing, but it still takes room in the line.
            t2.Font.Color = System.Drawing.Color.White;
            p1.AppendChild(t2);

            wordShape.AppendChild(p1);

            //图片出现的位置，相对于左上角的x偏移量
            if ("right".Equals(position))
            {
                // Right side: 15 points in from the right margin's inner edge, with text flowing
                // top to bottom. Example: a 595.3-wide page with a 90-point right margin puts the
                // box at 490.3. Left side: 30 points left of the left margin, with upward text.
                wordShape.Left = doc.FirstSection.PageSetup.PageWidth - doc.FirstSection.PageSetup.RightMargin - 15;
                wordShape.TextBox.LayoutFlow = LayoutFlow.TopToBottom;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 30;
                wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;
            }
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;

            //设置文本框边框
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;

            p.AppendChild(wordShape);
            // The borders are set after p1 went into the shape. p1 is the same object, so the
            // settings still apply. The dashed top and bottom borders form the visible lines along
            // the box.
            p1.ParagraphFormat.Borders.Bottom.LineStyle = LineStyle.DashLargeGap;
            p1.ParagraphFormat.Borders.Bottom.LineWidth = 1;

            p1.ParagraphFormat.Borders.Top.LineStyle = LineStyle.DashLargeGap;
            p1.ParagraphFormat.Borders.Top.LineWidth = 1;
        }


        /// <summary>
        /// 写密封线-密封线横向样式
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="p"></param>
        /// <param name="position"></param>
        private static void WriteLine_Style4(Aspose.Words.Document doc, Paragraph p, string position)
        {
            // Horizontal-text seal line. A 25-point-wide box holds a long dash string with the
            // three seal characters spread through the middle, laid out with
            // TopToBottomIdeographic flow.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;
            // The box is raised 10 points and lengthened 20, so it overhangs the band between the
            // margins by 10 at each end. The dash counts below are chosen from this larger height.
            top = top - 10; height = height + 20;//调整密封线位置
            Shape wordShape = new Shape(doc, ShapeType.TextBox);

            wordShape.Width = 25;//图片宽度
            wordShape.Height = height;//图片的高度   = 页高 - 上边距 - 下边距

            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
            wordShape.FlipOrientation = FlipOrientation.Horizontal;//图片水平翻转
            wordShape.TextBox.LayoutFlow = LayoutFlow.TopToBottomIdeographic;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            //段落居中

            string text1 = new string('-', 20);
            // Dashes on each side grow with height: above 680 gives 45, above 600 gives 37, above
            // 580 gives 30, otherwise 20. Example: an 841.9 page with 72-point margins gives 697.9
            // + 20 = 717.9, so 45 dashes on each side and 45+1+20+1+20+1+45 = 133 characters.
            if (height > 680)
            {
                text1 = new string('-', 45);
            }
            else if (height > 600)
            {
                text1 = new string('-', 37);
            }
            else if (height > 580)
            {
                text1 = new string('-', 30);
            }

            text1 = text1 + "密" + new string('-', 20) + "封" + new string('-', 20) + "线" + text1;

            Run t1 = new Run(doc, text1);
            p1.AppendChild(t1);
            t1.Font.Name = "宋体";
            t1.Font.NameFarEast = "宋体";
            // The whole run, dashes and Chinese characters alike, uses 宋体 at 10.5 points.
            t1.Font.Size = 10.5;

            wordShape.AppendChild(p1);

            wordShape.Top = top;

            //图片出现的位置，相对于左上角的x偏移量
            if ("right".Equals(position))
            {
                // Right side: 11 points in from the right margin's inner edge. Left side: 30
                // points left of the left margin.
                wordShape.Left = doc.FirstSection.PageSetup.PageWidth - doc.FirstSection.PageSetup.RightMargin -11;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 30;
            }
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;

            // 设置文本框边框
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;

            p.AppendChild(wordShape);
        }

        /// <summary>
        /// 写密封线-横向装订线
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="p"></param>
        /// <param name="position"></param>
        private static void WriteLine_Style5(Aspose.Words.Document doc, Paragraph p, string position)
        {
            // Binding counterpart of WriteLine_Style4. The enlarged box and its placement are the
            // same, but the text is 12-point, with spaced characters and long dashes in the middle
            // and different dash counts.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;
            top = top - 10; height = height + 20;//调整密封线位置
            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 25;

            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
            wordShape.FlipOrientation = FlipOrientation.Horizontal;// 图片水平翻转
            wordShape.TextBox.LayoutFlow = LayoutFlow.TopToBottomIdeographic;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            //段落居中
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;

            string text1 = new string('-', 20);
            // Dash counts: above 680 gives 58, between 640 and 670 gives 50, above 600 gives 50,
            // above 580 gives 45, otherwise 20. Heights from 670 to 680 fail the second test but
            // pass the third and also get 50. Example: a height of 650 gives 50 dashes on each
            // side.
            if (height > 680)
            {
                text1 = new string('-', 58);
            }
            else if (height < 670 && height > 640)
            {
                text1 = new string('-', 50);
            }
            else if (height > 600)
            {
                text1 = new string('-', 50);
            }
            else if (height > 580)
            {
                text1 = new string('-', 45);
            }

            // The middle part has its own spaces and dashes, so only the outer dash strings change
            // with page height.
            text1 = text1 + "      密    —     封    —     线     " + text1;

            Run t1 = new Run(doc, text1);
            p1.AppendChild(t1);
            t1.Font.Name = "Times New Roman";
            t1.Font.NameFarEast = "宋体";
            t1.Font.Size = 12;
            wordShape.AppendChild(p1);
            wordShape.Top = top;

            //图片出现的位置，相对于左上角的x偏移量
            if ("right".Equals(position))
            {
                wordShape.Left = doc.FirstSection.PageSetup.PageWidth - doc.FirstSection.PageSetup.RightMargin - 11;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 30;
            }
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;
            // 设置文本框边框
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;
            p.AppendChild(wordShape);
        }

        /// <summary>
        /// 密封线类型(4：横向密封线)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="isDoublePage"></param>
        private static void WriteSealLine_Style4(Aspose.Words.Document doc, bool isDoublePage, bool isEveryPage)
        {
            // Same shape sequence as Style1: a warning-text box at 45 points, then a page-one
            // line. Here the line comes from WriteLine_Style4, and later pages get Style4 lines.
            int x = 20; ;
            double left = x;
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;

            //图片的宽度
            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 30;
            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
            wordShape.FlipOrientation = FlipOrientation.Horizontal;//图片水平翻转
            wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;//段落居中

            Run t1 = new Run(doc, "密        封        线        内       禁        止        答        题");
            t1.Font.Name = "宋体";
            t1.Font.Size = 10.5;//8,9,10.5,被字体文件限制了大小
            p1.AppendChild(t1);
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;
            wordShape.AppendChild(p1);
            //图片垂直方向底端与文本行下边线之间的距离
            wordShape.Top = top;
            wordShape.Left = x + 25;
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;

            // Both page-one shapes are anchored in the first paragraph, beside the caller's box.
            doc.FirstSection.Body.FirstParagraph.AppendChild(wordShape);

            WriteLine_Style4(doc, doc.FirstSection.Body.FirstParagraph, "left");
            //逐页插入密封线
            if (!isEveryPage)
            {//如果不是所有页插入，即结束。
                return;
            }
            //-----------------------------------------------------------

            //收集分页符  
            LayoutCollector ltCollector = new LayoutCollector(doc);

            NodeCollection nodes = doc.Sections[0].Body.ChildNodes;
            int maxPage = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                if (node.NodeType.ToString() == "Paragraph")//判断节点是否是段落类型
                {
                    Paragraph para = node as Paragraph;

                    foreach (Node runNode in para.ChildNodes)
                    {
                        if (runNode.NodeType.ToString() == "Run")//判断节点是否是文本段类型
                        {
                            Run pRun = runNode as Run;
                            //利用LayoutCollector 获取当前元素在哪一页 
                            int startPageIndex = 0, endPageIndex = 0;
                            try
                            {
                                startPageIndex = ltCollector.GetStartPageIndex(runNode);
                                endPageIndex = ltCollector.GetEndPageIndex(runNode);
                            }
                            catch (Exception exc)
                            {
                                Logger.Log(Logger.LEVEL._INFO, "WriteSealLine", "读取Run的StartPage,EndPage时异常" + exc.Message + exc.StackTrace);
                                throw exc;
                            }

                            if (endPageIndex > maxPage)
                            {
                                maxPage = endPageIndex;
                                //判断奇偶页面替换页眉  
                                if (isDoublePage)
                                {
                                    if (endPageIndex % 2 == 0)
                                    {//如果是偶数页替换
                                        Console.WriteLine("第" + endPageIndex + "页，Right:" + pRun.GetText());
                                        // Even pages get the right-hand Style4 line when
                                        // isDoublePage is set; the left-hand call covers odd pages
                                        // and the one-sided case.
                                        WriteLine_Style4(doc, para, "right");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "密封线内禁止答题");
                                    }
                                    else
                                    {
                                        Console.WriteLine("第" + endPageIndex + "页，Left" + pRun.GetText());
                                        WriteLine_Style4(doc, para, "left");
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                    }
                                }
                                else
                                {
                                    WriteLine_Style4(doc, para, "left");
                                    Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                }
                                try
                                {
                                    doc.UpdatePageLayout();
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log(Logger.LEVEL._ERROR, "WriteSealLine_Style1", "UpdatePageLayout异常！" + exc.Message + exc.StackTrace);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 写密封线-普通型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="p"></param>
        /// <param name="position"></param>
        private static void WriteLine_Style1(Aspose.Words.Document doc, Paragraph p, string position)
        {
            // Ordinary dashed line. The box keeps the plain band height and top, and the text
            // joins the side dashes with 22 dashes between each seal character. Times New Roman
            // covers the dashes and 黑体 the Chinese characters.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;

            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 25;

            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
                                                                                         //图片水平翻转            
            wordShape.FlipOrientation = FlipOrientation.Horizontal;
            wordShape.TextBox.LayoutFlow = LayoutFlow.TopToBottomIdeographic;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            //段落居中
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;

            string text1 = new string('-', 40);
            // Dashes on each side: above 680 gives 57, above 600 gives 48, above 580 gives 35,
            // otherwise 40. Bands of 580 points or less therefore get more dashes than the 580–600
            // range. Example: 697.9 gives 57+1+22+1+22+1+57 = 161 characters.
            if (height > 680)
            {
                text1 = new string('-', 57);
            }
            else if (height > 600)
            {
                text1 = new string('-', 48);
            }
            else if (height > 580)
            {
                text1 = new string('-', 35);
            }
            text1 = text1 + "密" + new string('-', 22) + "封" + new string('-', 22) + "线" + text1;
            Run t1 = new Run(doc, text1);
            p1.AppendChild(t1);

            t1.Font.Name = "Times New Roman";
            t1.Font.NameFarEast = "黑体";

            t1.Font.Size = 10.5;
            wordShape.AppendChild(p1);
            wordShape.Top = top;

            //图片出现的位置，相对于左上角的x偏移量
            if ("right".Equals(position))
            {
                // Right side: 11 points in from the right margin's inner edge. Left side: 30
                // points left of the left margin.
                wordShape.Left = doc.FirstSection.PageSetup.PageWidth - doc.FirstSection.PageSetup.RightMargin - 11;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 30;
            }
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;

            // 设置文本框边框
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;

            p.AppendChild(wordShape);
        }

        /// <summary>
        /// 密封线类型(2：无人文字型)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="isDoublePage"></param>
        private static void WriteSealLine_Style2(Aspose.Words.Document doc, bool isDoublePage, bool isEveryPage)
        {
            // Text-only style. Page one gets a box with the warning text padded by ellipsis
            // characters; later pages get the same text through WriteLeftLine_style2 or
            // WriteRightLine_style2. No separate dashed line is drawn.
            double height = doc.FirstSection.PageSetup.PageHeight - doc.FirstSection.PageSetup.TopMargin - doc.FirstSection.PageSetup.BottomMargin;
            double top = doc.FirstSection.PageSetup.TopMargin;

            Shape wordShape = new Shape(doc, ShapeType.TextBox);
            //图片宽度
            wordShape.Width = 30;

            //图片的高度   = 页高 - 上边距 - 下边距
            wordShape.Height = height;
            //绝对定位左右位置
            wordShape.RelativeHorizontalPosition = RelativeHorizontalPosition.Page;      //横轴 Page:绝对定位,页边距:LeftMargin,RightMargin,Column,Character
            wordShape.RelativeVerticalPosition = RelativeVerticalPosition.Page;          //竖轴
                                                                                         //图片水平翻转            
            wordShape.FlipOrientation = FlipOrientation.Horizontal;
            wordShape.TextBox.LayoutFlow = LayoutFlow.BottomToTop;

            //创建文字块
            Paragraph p1 = new Paragraph(doc);
            //段落居中
            p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;

            string text1 = @"   密   封   线   以   内   禁   止   答   题   ";
            // Ellipsis padding on each side depends on the band height: above 680 gives 15, above
            // 600 gives 10, otherwise 6. Example: 697.9 gives 15 '…' before and 15 after the text.
            if (height > 680)
            {
                text1 = new string('…', 15) + text1 + new string('…', 15);
            }
            else if (height > 600)
            {
                text1 = new string('…', 10) + text1 + new string('…', 10);
            }
            else
            {
                text1 = new string('…', 6) + text1 + new string('…', 6);
            }

            Run t1 = new Run(doc, text1);
            t1.Font.Name = "黑体";
            t1.Font.Size = 12;
            p1.AppendChild(t1);
            wordShape.TextBox.InternalMarginBottom = 0;
            wordShape.TextBox.InternalMarginLeft = 0;
            wordShape.TextBox.InternalMarginTop = 0;
            wordShape.TextBox.InternalMarginRight = 0;
            wordShape.AppendChild(p1);
            wordShape.Top = top;

            //图片出现的位置，相对于左上角的x偏移量
            if (doc.FirstSection.PageSetup.PageWidth > 1000)
            {
                // Pages wider than 1000 points put the box 25 points left of the left margin and
                // others 35. The per-page left box uses 30, so on narrower pages the page-one box
                // sits 5 points further out.
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 25;
            }
            else
            {
                wordShape.Left = doc.FirstSection.PageSetup.LeftMargin - 35;
            }
            wordShape.Stroke.On = false;
            wordShape.Fill.Opacity = 0;

            // Anchored in the first paragraph, so page one's box sits with the caller's box.
            doc.FirstSection.Body.FirstParagraph.AppendChild(wordShape);

            //逐页插入密封线
            if (!isEveryPage)
            {//如果不是所有页插入，即结束。
                return;
            }

            //-----------------------------------------------------------

            //收集分页符  
            LayoutCollector ltCollector = new LayoutCollector(doc);

            NodeCollection nodes = doc.Sections[0].Body.ChildNodes;
            int maxPage = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                // Every top-level node type is logged at info level before paragraphs are picked
                // out.
                Logger.Log(Logger.LEVEL._INFO, "WriteSealLine", "节点" + node.NodeType.ToString());
                if (node.NodeType.ToString() == "Paragraph")//判断节点是否是段落类型
                {
                    Paragraph para = node as Paragraph;

                    foreach (Node runNode in para.ChildNodes)
                    {
                        if (runNode.NodeType.ToString() == "Run")//判断节点是否是文本段类型
                        {
                            Run pRun = runNode as Run;
                            //利用LayoutCollector 获取当前元素在哪一页 
                            int startPageIndex = 0, endPageIndex = 0;
                            try
                            {
                                startPageIndex = ltCollector.GetStartPageIndex(runNode);
                                endPageIndex = ltCollector.GetEndPageIndex(runNode);
                            }
                            catch (Exception exc)
                            {
                                Logger.Log(Logger.LEVEL._INFO, "WriteSealLine", "读取Run的StartPage,EndPage时异常" + exc.Message + exc.StackTrace);
                                throw exc;
                            }

                            if (endPageIndex > maxPage)
                            {
                                maxPage = endPageIndex;

                                // The padded text is rebuilt with the same height rule as page
                                // one, so each page gets the same string.
                                string pageText = @"   密   封   线   以   内   禁   止   答   题   ";
                                if (height > 680)
                                {
                                    pageText = new string('…', 15) + pageText + new string('…', 15);
                                }
                                else if (height > 600)
                                {
                                    pageText = new string('…', 10) + pageText + new string('…', 10);
                                }
                                else
                                {
                                    pageText = new string('…', 6) + pageText + new string('…', 6);
                                }


                                //判断奇偶页面替换页眉  
                                if (isDoublePage)
                                {
                                    if (endPageIndex % 2 == 0)
                                    {//如果是偶数页替换
                                        Console.WriteLine("第" + endPageIndex + "页，Right:" + pRun.GetText());
                                        // Even pages use the right-hand helper when isDoublePage
                                        // is set; odd pages and the one-sided case use the
                                        // left-hand helper.
                                        WriteRightLine_style2(doc, para, pageText);
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "密封线内禁止答题");
                                    }
                                    else
                                    {
                                        Console.WriteLine("第" + endPageIndex + "页，Left" + pRun.GetText());
                                        WriteLeftLine_style2(doc, para, pageText);
                                        Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                    }
                                }
                                else
                                {
                                    WriteLeftLine_style2(doc, para, pageText);
                                    Logger.Log(Logger.LEVEL._ERROR, "WordBuilder", "第" + endPageIndex + "页，写入密封线。");
                                }
                                try
                                {
                                    doc.UpdatePageLayout();
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log(Logger.LEVEL._ERROR, "WriteSealLine_Style2", "UpdatePageLayout异常！" + exc.Message + exc.StackTrace);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加学校密封线
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="textLogin">文本内容</param>
        public static void WriteSealLine(Aspose.Words.Document doc, string textLogin)
        {
            // Two-argument form: 宋体 at 14 points, not bold, drawn on every page, one-sided.
            // line_style is empty and matches no style, so only the caller's text box is added on
            // page one.
            WriteSealLine(doc, textLogin, "宋体", 14, "");
        }

        /// <summary>
        /// Saves _DOC to the combined path, reads the saved file back into memory and passes name
        /// and bytes to ExportUtil.WebExportFile. Any exception from saving, reading or the export
        /// call is logged and reported as false.
        /// </summary>
        public bool SaveAs(string filePath, string fileName)
        {
            try
            {
                // 保存doc格式的文件
                filePath = Path.Combine(filePath, fileName);
                // Aspose picks the output format from the file extension, so fileName's extension
                // decides which format is written.
                _DOC.Save(filePath);

                byte[] data;
                // 读取欲下载的file
                using (FileStream fs = File.OpenRead(filePath))
                {
                    // 读取1k数据进行分批传送
                    data = new byte[fs.Length];
                    // The file is copied in 1024-byte blocks. Each pass writes its block at offset
                    // hasReaded × 1024 and drops positions at or past data.Length. Example: a
                    // 2500-byte file takes three passes, at offsets 0, 1024 and 2048, the last
                    // copying 452 bytes.
                    byte[] bytePerBlock = new byte[1024];

                    Encoding encodeType = new UTF8Encoding(true);

                    // 读取成功的大小
                    int hasReaded = 0;
                    while (fs.Read(bytePerBlock, 0, bytePerBlock.Length) > 0)
                    {
                        for (int i = 0; i < 1024; ++i)
                        {
                            // This bound keeps the final, partly filled block from writing past
                            // the end of data.
                            if (hasReaded * 1024 + i < data.Length)
                            {
                                data[hasReaded * 1024 + i] = bytePerBlock[i];
                            }
                        }
                        hasReaded++;
                    }

                    fs.Close();
                    fs.Dispose();
                }

                // 返回
                ExportUtil.WebExportFile(fileName, data);
                return true;

            }
            catch (Exception exc)
            {
                Logger.Log(Logger.LEVEL._ERROR, "WordBuilder.SaveAs", exc.Message + exc.StackTrace);
                return false;
            }
        }

    }
}
