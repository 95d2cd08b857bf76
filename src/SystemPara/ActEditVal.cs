/*
 * Checks the text of a small action script and collects error messages in the static listMessage.
 * It reads Components.xml and Commands.xml from StaticVar.XmlFolder to look up pages, controls,
 * functions and actions. The constructor does all the work: it strips tabs and empty lines, lets
 * getline pair each '{' line with its '}' line in braceList, and runs overall only when those
 * braces balance. overall treats a line either as a control header (if, while, for, do, else),
 * which must be followed by a '{' line and pass its own checks, or as a plain statement, which
 * must be a listed command word, a Page expression or a Function/Action line judged by
 * valFunction. Parenthesis pairing on one line is done by getString into stringList, with
 * brackBalance as a counter shared by all the pairing scans, and conditions are parsed by
 * CPolanCode.codeExp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ZenviTo.Controls;
using ZenviTo.SystemPara;
using ZenviTo.DockWindow;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExpCheck;


namespace ZenviTo.SystemPara
{
    /// <summary>
    /// Holds the state of one validation run: the other methods read actionString, braceList and
    /// the two XML documents, which only the constructor fills, and they overwrite the shared
    /// counters and maps as they go.
    /// </summary>
    public class ActEditVal
    {
        /// <summary>
        /// Static, so it is shared by every instance, and each constructor replaces it with a new
        /// list, leaving only the messages of the latest run. Line numbers in the messages count
        /// lines of actionString from 1, after empty entries were removed, so they can differ from
        /// the numbering of the raw text.
        /// </summary>
        public static List<string> listMessage;
        /// <summary>
        /// Components.xml: for each ClassID, the FunctionList, PropertyList and ActionList read by
        /// getFunctionList, getPropertyList and getActionList.
        /// </summary>
        private XmlDocument xmlCompon = new XmlDocument();
        /// <summary>
        /// Commands.xml: the command sets with their Group children, read through XmlOperate in
        /// valFunction and by XPath in getActionList.
        /// </summary>
        private XmlDocument xmlCommand = new XmlDocument();
        /// <summary>
        /// One parser instance, reused for the do-while condition and for Page statements; the
        /// if/while check in overall makes a fresh CPolanCode instead.
        /// </summary>
        private CPolanCode polanCode = new ExpCheck.CPolanCode();
        /// <summary>
        /// Position used in messages: overall sets it to i + 1 for each line, while getline's catch
        /// stores a 0-based line index that the constructor turns 1-based.
        /// </summary>
        private int CURRENTLINE = 0;
        /// <summary>
        /// Static prefix put in front of every message; nothing in this class assigns it after its
        /// initialisation.
        /// </summary>
        public static string conName = "";

        /// <summary>
        /// Maps the index of each line that is exactly '{' to the index of its matching '}' line,
        /// both stored as strings; overall looks it up with l.ToString() and converts the value
        /// back with Convert.ToInt32.
        /// </summary>
        private SortedList<object, string> braceList = new SortedList<object, string>();
        /// <summary>
        /// Per-line map from the index of each '(' to the index of its ')', both as strings; it is
        /// rebuilt through getString before getBrackContent reads it.
        /// </summary>
        private SortedList<object, string> stringList = new SortedList<object, string>();
        /// <summary>
        /// Same kind of map as stringList, filled by getString2 for clearBrack, so peeling
        /// parentheses leaves stringList untouched.
        /// </summary>
        private SortedList<object, string> stringList2 = new SortedList<object, string>();

        /// <summary>
        /// Script lines after tabs and empty entries are removed; every index in braceList,
        /// dowhileIndex and the line searches refers to this array.
        /// </summary>
        private string[] actionString;

        /// <summary>
        /// Shared counter: getline counts '{' lines against '}' lines, getString and getString2
        /// count '(' against ')'. The constructor and the getString callers set it to 0 before
        /// their scan, so 0 afterwards means balanced, and every catch sets it to 1.
        /// </summary>
        private int brackBalance;
        /// <summary>
        /// Index of the line that ActionRtBoxTextTrim or ActionRtBoxTextTrim2 last returned.
        /// </summary>
        private int tempLine;
        private bool brackBool = true;
        /// <summary>
        /// Line index of the while that ends a do block, set by SearchDoWhile and used by overall
        /// to move past it.
        /// </summary>
        private int dowhileIndex;
        /// <summary>
        /// Number of outer parenthesis pairs peeled by clearBrack; getBrackContent sets it back to
        /// 0 together with brackBool.
        /// </summary>
        private int brackCount;
        private int brackToIndex;
        /// <summary>
        /// Result of clearBrack once the string no longer starts with a recorded '('.
        /// </summary>
        private string unbracketed = "";

        public ActEditVal(string text)
        {
            brackBalance = 0;
            xmlCompon.Load(Path.Combine(StaticVar.XmlFolder, "Components.xml"));
            xmlCommand.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
            listMessage = new List<string>();
            // Tabs anywhere in a line are removed, so a header written as "if\t(x>1)" becomes
            // "if(x>1)" and matches the "if(" prefix tests in overall.
            text = text.Replace("\t", "");

            // ToCharArray makes '\r' and '\n' two separate separators, so each CRLF pair leaves an
            // empty string between them; UpdateActionString removes those entries.
            actionString = text.Trim().Split("\r\n".ToCharArray());
            UpdateActionString();

            // getline(-1) walks every line once and, for each line that is exactly "{", records
            // its matching "}" in braceList. brackBalance comes back to 0 only when every "{" line
            // met a "}" line, and only then is the statement check run. Example: lines "if(x>1)",
            // "{", "y=1", "}" give braceList {"1":"3"} and brackBalance = 0.
            getline(-1);
            if (brackBalance == 0)
                overall(0, actionString.Length);
            else
                listMessage.Add(conName + conName + "第" + (CURRENTLINE + 1) + "行缺少对应的{或者}符号");
        }

        /// <summary>
        /// 去除数组中的""空字符，使braceList中位置起点与根据braceList中取值函数相契合
        /// </summary>
        public void UpdateActionString()
        {
            // Compacts in two passes: non-empty entries are copied in order into temp, counting
            // them in i, then copied into an array of exactly i entries. Example: {"a", "", "{"}
            // becomes {"a", "{"}. Only entries equal to an empty string are dropped; a line of
            // spaces stays and is treated as blank wherever the code trims it.
            string[] temp = new string[actionString.Length];
            int i = 0;
            for (int n = 0; n < actionString.Length; n++)
            {
                if (actionString[n] != "")
                {
                    temp[i] = actionString[n];
                    i++;
                }
            }

            actionString = new string[i];
            for (int m = 0; m < actionString.Length; m++)
            {
                actionString[m] = temp[m];
            }
        }


        /// <summary>
        /// 通过getline和overall方法的配合使用，并使用静态变量brackBalance和列表braceList,
        /// overall函数利用getline计算出来的结果，解决if while语句中的匹配的问题
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        public int getline(int start)
        {
            int end;
            try
            {
                start += 1;
                // Running off the end returns 0; for an open '{' this 0 becomes its recorded end
                // and the balance stays above 0.
                if (start >= actionString.Length) return 0;
                if (actionString[start].Trim().Equals("{"))
                {
                    end = getline(start);
                    brackBalance++;
                    // The '{' is recorded after the blocks nested in it, because the inner call
                    // returns only when it meets the '}' that closes this block; adding a key
                    // already present throws and lands in the catch.
                    braceList.Add(start.ToString(), end.ToString());
                    Console.WriteLine(start + "--" + end);
                    // Scanning resumes after the matching "}" line, so a "}" at the outer level
                    // makes brackBalance negative and ends the pass.
                    return getline(end);
                }
                else if (actionString[start].Trim().Equals("}"))
                {
                    brackBalance--;
                    // Returning the index of the '}' lets the call that met the '{' pair with it
                    // and continue after it.
                    return start;
                }
                else return getline(start);
            }
            catch
            {
                // Any exception from the scan, such as a duplicate braceList key, sets
                // brackBalance to 1 and records the line being handled in CURRENTLINE.
                brackBalance = 1;
                CURRENTLINE = start;
                return 0;
            }
        }

        /// <summary>
        /// 如果是if 的话判断内容是否合法
        /// </summary>
        public void overall(int start, int end)
        {
            // l and r hold the '{' and '}' line indices of the block that follows the current
            // control header.
            int l = -1;
            int r = -1;
            bool first = true;
            bool stop = false;
            // Errors found on a control header before its block scan, and errors on plain
            // statements, break this loop and end the pass; errors inside the block scan below
            // break only that scan, and the pass goes on unless stop is set.
            for (int i = start; i < end; i++)
            {
                first = true;
                CURRENTLINE = i + 1;

                // Prefix tests on the trimmed line; "else" and "do" are matched as bare prefixes,
                // without a '('.
                if (actionString[i].Trim().IndexOf("for(") == 0 || actionString[i].Trim().IndexOf("if(") == 0 || actionString[i].Trim().IndexOf("while(") == 0 || actionString[i].Trim().IndexOf("else") == 0 || actionString[i].Trim().IndexOf("do") == 0)
                {
                    // ActionRtBoxTextTrim2 skips blank and "//" lines, so a comment may sit
                    // between the header and its '{'; past the last line it returns an empty
                    // string, and the error is reported.
                    if (ActionRtBoxTextTrim2(i + 1) != "{")
                    {
                        listMessage.Add(conName + conName + "第" + CURRENTLINE + "行有语法错误,表达式后面缺少{");
                        break;
                    }
                    // A header that names Function or Action anywhere after its first character is
                    // rejected before its condition is parsed.
                    if (actionString[i].Trim().IndexOf("Function") > 0 || actionString[i].Trim().IndexOf("Action") > 0)
                    {
                        listMessage.Add(conName + conName + "第" + CURRENTLINE + "行有语法错误,函数或者事件不能应用在表达式中");
                        break;
                    }
                    if (actionString[i].Trim().IndexOf("if(") == 0 || actionString[i].Trim().IndexOf("while(") == 0)
                    {
                        // An if or while header needs at least one comparison or logical operator;
                        // since '>' and '<' are also tested alone, "if(a>b)" passes and "if(a)" is
                        // reported.
                        if (actionString[i].Trim().IndexOf("&&") < 0 && actionString[i].Trim().IndexOf("||") < 0 && actionString[i].Trim().IndexOf(">=") < 0 && actionString[i].Trim().IndexOf("<=") < 0 && actionString[i].Trim().IndexOf("==") < 0 && actionString[i].Trim().IndexOf("!=") < 0 && actionString[i].Trim().IndexOf(">") < 0 && actionString[i].Trim().IndexOf("<") < 0)
                        {
                            listMessage.Add(conName + conName + "第" + CURRENTLINE + "行有语法错误,表达式中填写不对");
                            break;
                        }
                    }
                    #region 查找已经记录过宏卖的区间
                    // Scans forward from the header to its '{' line; once first is false the
                    // remaining iterations test nothing, so every path either breaks or lets the
                    // scan run out.
                    for (int j = i + 1; j < end; j++)
                    {
                        // While the '{' is still ahead, a line that is not blank, not a lone brace
                        // and contains no "//" means the header is not directly followed by its
                        // block.
                        if (first && actionString[j].Trim().IndexOf("//") < 0 && actionString[j].Trim() != "{" && actionString[j].Trim() != "}" && actionString[j].Trim() != "")
                        {
                            listMessage.Add(conName + conName + "第" + CURRENTLINE + "行有语法错误");
                            break;
                        }
                        if (actionString[j].Trim().IndexOf("{") == 0)
                        {
                            if (first)
                            {
                                first = false;
                                l = j;
                                // The line found here is the one ActionRtBoxTextTrim2 returned as
                                // exactly '{', which getline recorded, so braceList has its key
                                // and r is the index of its '}'.
                                r = Convert.ToInt32(braceList[l.ToString()]);
                                // For a do block the condition sits on the while line after the
                                // '}', so i and j jump there and the checks below read that while
                                // line; the outer loop then resumes after it.
                                if (actionString[i].Trim().IndexOf("do") == 0)
                                {
                                    if (!SearchDoWhile(r))
                                    {
                                        listMessage.Add(conName + conName + "第" + CURRENTLINE + "行do表达式缺少while关键字");
                                        stop = true;
                                        break;
                                    }
                                    j = dowhileIndex;
                                    i = dowhileIndex;
                                }
                                // A for header must begin with the literal "for(i=0;i<"; SearchFor
                                // then checks the bound and the ";i++" step.
                                if (actionString[i].Trim().IndexOf("for(") == 0)
                                {
                                    if (actionString[i].Trim().IndexOf("for(i=0;i<") != 0)
                                    {
                                        listMessage.Add(conName + conName + "第" + CURRENTLINE + "行for表达式有语法错误");
                                        break;
                                    }
                                    else
                                    {
                                        // continue moves on in the j loop with first already
                                        // false, so the scan runs out without further tests and
                                        // the for header gets no condition parse.
                                        if (SearchFor(actionString[i].Trim()))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            listMessage.Add(conName + conName + "第" + CURRENTLINE + "行for表达式有语法错误");
                                            break;
                                        }
                                    }
                                }

                                // r > l holds for a '{' whose '}' was found after it; any other r
                                // is reported as a parenthesis error.
                                if (r > l)//第二个左括号在第一个左括号的右边才能做下一步计算
                                {
                                    /*  计算波兰表达式  */
                                    CPolanCode polan = new CPolanCode();
                                    // brackBalance and stringList are reset so that the balance
                                    // count and the parenthesis map belong to this line alone.
                                    // getBrackContent depends on that map.
                                    brackBalance = 0;
                                    stringList = new SortedList<object, string>();
                                    getString(actionString[i].Trim(), -1);
                                    // Example: "while(x==1)" gives stringList {"5":"10"}, so
                                    // condition is the text from index 6 to 9, "x==1", which
                                    // becomes "x=1" after trimSign and the replace below.
                                    string condition = getBrackContent(actionString[i].Trim());
                                    condition = XmlOperate.trimSign(condition, "1", "2", "3").Replace("==", "=");

                                    // A balanced header whose condition parses ends the scan with
                                    // no message; the tests after this only choose which message a
                                    // failing header gets.
                                    if (actionString[i].Trim().IndexOf("//") == 0 || (brackBalance == 0 && polan.codeExp(condition)))
                                    {
                                        break;
                                    }
                                    // An else line has no '(' so getBrackContent gives it an empty
                                    // condition; the line itself must be exactly "else",
                                    // optionally followed by a "//" comment, and SearchElse must
                                    // find an if block closed right above it.
                                    if (actionString[i].Trim().IndexOf("else") == 0)
                                    {
                                        int commentIndex = actionString[i].Trim().IndexOf("//");
                                        string elseText = actionString[i].Trim();
                                        if (commentIndex > 0)
                                        {
                                            elseText = actionString[i].Trim().Substring(0, commentIndex).TrimEnd();
                                        }
                                        if (elseText != "else")
                                        {
                                            listMessage.Add(conName + conName + "第" + CURRENTLINE + "行有语法错误");
                                            stop = true;
                                            break;
                                        }
                                        if (SearchElse(i))
                                        {
                                            break;
                                        }
                                        listMessage.Add(conName + conName + "第" + CURRENTLINE + "行else关键字前面没有if()表达式");
                                        stop = true;
                                        break;
                                    }
                                    // A non-zero brackBalance left by getString means the
                                    // parentheses of this line do not pair.
                                    if (brackBalance != 0)
                                    {
                                        listMessage.Add(conName + "第" + CURRENTLINE + "行有错'('括号不匹配");
                                        break;
                                    }
                                    // Reached with balanced parentheses after the first codeExp
                                    // call on the same condition did not pass; this call decides
                                    // between ending the scan and reporting the expression.
                                    if (polan.codeExp(condition))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        listMessage.Add(conName + "第" + CURRENTLINE + "行表达式不正确");
                                        break;
                                    }
                                }
                                else
                                {
                                    listMessage.Add(conName + "第" + CURRENTLINE + "行有错'('括号不匹配");
                                    break;
                                }


                            }
                        }
                    }
                    #endregion

                    if (stop)
                    {
                        break;
                    }
                }
                else
                {
                    #region 查找非if语句
                    String str = ActionRtBoxTextTrim(i);
                    // Lines starting with a brace or "//", the exact statements "break;" and
                    // "continue;", and lines starting with one of the listed command words pass
                    // without further checks.
                    if (str.IndexOf("//") != 0 && str.IndexOf("{") != 0 && str.IndexOf("}") != 0 && str.Trim() != "break;" && str.Trim() != "continue;" && str.Trim().IndexOf("goto") != 0 && str.Trim().IndexOf("delay") != 0 && str.Trim().IndexOf("open") != 0 && str.Trim().IndexOf("close") != 0 && str.Trim().IndexOf("enable") != 0 && str.Trim().IndexOf("disable") != 0 && str.Trim().IndexOf("suspend") != 0 && str.Trim().IndexOf("resume") != 0 && str.Trim().IndexOf("label") != 0 && str.Trim().IndexOf("call") != 0)
                    {
                        if (str.IndexOf("Function") > 0 || str.IndexOf("Action") > 0)
                        {
                            // IndexOf gives -1 when the line holds Action but not Function, so in
                            // that case any '=' after the first character is reported.
                            if (str.IndexOf("=") > 0 && str.IndexOf("=") > str.IndexOf("Function"))
                            {
                                listMessage.Add(conName + "第" + CURRENTLINE + "行有错函数不能赋值");
                                break;
                            }
                            else
                            {
                                // valFunction judges the Page.Control.Function form; an accepted
                                // line moves the outer loop on to the next line.
                                if (valFunction(str))
                                {
                                    continue;
                                }
                                else
                                {
                                    listMessage.Add(conName + "第" + CURRENTLINE + "行语句中的参数不正确");
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // With no "=", staD is -1: content becomes the whole line without ";"
                            // and left, the text before "=", stays empty.
                            int staD = str.IndexOf('=');
                            // Example: "Page1.x=Page2.y;" gives left "Page1.x" and content
                            // "Page2.y" before trimSign is applied.
                            string content = XmlOperate.trimSign(str.Substring(staD + 1).Replace(";", ""), "1", "2", "3");
                            string left = "";
                            if (staD > 0)
                            {
                                left = XmlOperate.trimSign(str.Substring(0, staD), "1", "2", "3");
                            }
                            // Only statements with Page on either side of '=' get an expression
                            // check: left must parse, and content too when it holds Page. Every
                            // other statement falls through to the unrecognised-statement message.
                            if (content.IndexOf("Page") >= 0 || left.IndexOf("Page") >= 0)
                            {
                                if (!polanCode.codeExp(left))
                                {
                                    listMessage.Add(conName + "第" + CURRENTLINE + "行Page语句不正确");
                                    break;
                                }
                                else
                                {
                                    if (content.IndexOf("Page") >= 0)
                                    {
                                        if (!polanCode.codeExp(content))
                                        {
                                            listMessage.Add(conName + "第" + CURRENTLINE + "行Page语句不正确");
                                            break;
                                        }
                                    }
                                    continue;
                                }
                            }
                            listMessage.Add(conName + "第" + CURRENTLINE + "行不可识别的语句");
                            break;
                        }
                    }
                    #endregion
                }
            }
            Console.WriteLine("查找结束。");
        }

        /// <summary>
        /// 使用start及end来找出字符串中的括号？
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        public int getString(string s, int start)
        {
            int end;
            try
            {
                // Same recursion as getline, over characters instead of lines. Example: for
                // "if(a>(b))", stringList becomes {"2":"8","5":"7"} and brackBalance ends at 0.
                start += 1;
                // Reaching the end returns 0, so an unclosed '(' is stored with end 0 and the scan
                // resumes from index 1, where it can meet keys already added, which throws into
                // the catch.
                if (start >= s.Length) return 0;
                char ch = s[start];
                if (ch.ToString().Equals("("))
                {
                    end = getString(s, start);
                    brackBalance++;
                    stringList.Add(start.ToString(), end.ToString());
                    Console.WriteLine(start + "--" + end);
                    return getString(s, end);
                }
                else if (s[start].ToString().Equals(")"))
                {
                    brackBalance--;
                    return start;
                }
                else return getString(s, start);
            }
            catch
            {
                // An exception, such as a duplicate stringList key, is not passed on; it sets
                // brackBalance to 1 and returns 0.
                brackBalance = 1;
                return 0;
            }
        }

        /// <summary>
        ///   Page0.Control0.函数表达式，对此进行分析，判断start和end属性对应的function是否存在6.3
        /// </summary>
        /// <param name="expre">函数表达式</param>
        /// <returns></returns>
        public bool valFunction(string expre)
        {
            // Splitting on '.' turns "Page(1).Control(2).Function(5)" into three parts. With fewer
            // parts, or when part 0 lacks Page, part 1 lacks Control or part 2 lacks Function, the
            // expression is accepted without any lookup.
            string[] property = expre.Split('.');
            if (property.Length >= 3)
            {
                //获取Page
                string page = property[0].ToString().Trim();
                if (page.IndexOf("Page") >= 0)
                {
                    //获取Control
                    string control = property[1].ToString().Trim();
                    if (control.IndexOf("Control") >= 0)
                    {
                        //获取Action或者函数
                        string action = property[2].ToString().Trim();
                        if (action.IndexOf("Function") >= 0)
                        {
                            // getBarckValue takes the text inside each part's first parentheses,
                            // so the example gives "1", "2" and "5". Both forms are kept: some
                            // comparisons below use the raw value, others the value with its
                            // quotes removed.
                            string pageBarckVal = getBarckValue(property[0]);
                            string controlBarckVal = getBarckValue(property[1]);
                            string actionBarckVal = getBarckValue(property[2]);

                            string PBVal = pageBarckVal.Replace("\"", "");
                            string CBVal = controlBarckVal.Replace("\"", "");
                            string ABVal = actionBarckVal.Replace("\"", "");


                            bool isPage = false;
                            bool isControl = false;
                            bool isFuncAct = false;
                            // Command sets from Commands.xml are tried first: a set matching the
                            // page value by name or id marks a system page, then its entries are
                            // matched against the control value and their entries against the
                            // function value, each loop stopping at its first match.
                            List<ResProperty> listPage = XmlOperate.getCommandsList(xmlCommand);
                            bool isSysPage = false;
                            foreach (ResProperty pRes in listPage)
                            {
                                if (pRes.name == PBVal || pRes.id.ToString() == PBVal)
                                {
                                    isSysPage = true;
                                    isPage = true;
                                    List<ResProperty> listCom = XmlOperate.getCommandsByID(xmlCommand, pRes.id.ToString());
                                    foreach (ResProperty conRes in listCom)
                                    {
                                        if (conRes.name == CBVal || conRes.id.ToString() == CBVal)
                                        {
                                            isControl = true;
                                            List<ResProperty> listFuncAct = XmlOperate.getCommandsOrGroupByID(xmlCommand, pRes.id.ToString(), conRes.id.ToString());
                                            foreach (ResProperty fAcRes in listFuncAct)
                                            {
                                                if (fAcRes.name == ABVal || fAcRes.id.ToString() == ABVal)
                                                {
                                                    isFuncAct = true;
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            // Pages of the current project are searched only when no command set
                            // matched the page value.
                            if (!isSysPage)
                            {
                                #region 判断页面
                                foreach (PageWindow page1 in StaticVar.PProject.pageList)
                                {
                                    // A page matches by _ID against the raw value or by 名称 against
                                    // the unquoted value; only the first matching page is
                                    // examined, because every path through its body ends with
                                    // break.
                                    if (((page1.OperArea._ID.ToString() == pageBarckVal) || (page1.OperArea.名称.ToString() == PBVal)))//当前页
                                    {
                                        isPage = true;
                                        // A control value of 0 is accepted as the control, and
                                        // getControlClassID resolves it to the page's own class
                                        // for the function or action lookup.
                                        if (controlBarckVal.Replace("\"", "").ToString() == "0")
                                        {
                                            isControl = true;
                                            //特殊值，判断function还是action
                                            if (property[2].IndexOf("Function") == 0)//function
                                            {
                                                int ct = getControlClassID(PBVal, CBVal);
                                                List<ResProperty> listFunction = getFunctionList(ct);
                                                foreach (ResProperty Fres in listFunction)
                                                {
                                                    // Function entries match by Name against the
                                                    // unquoted value or by id against the raw value.
                                                    if (Fres.name == ABVal || Fres.id.ToString() == actionBarckVal)
                                                    {
                                                        isFuncAct = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (property[2].IndexOf("Action") == 0)//action
                                            {
                                                int ct = getControlClassID(PBVal, CBVal);
                                                List<ResProperty> listAction = getActionList(ct.ToString(), CBVal);
                                                foreach (ResProperty Ares in listAction)
                                                {
                                                    if (Ares.id.ToString() == actionBarckVal || Ares.name == ABVal)
                                                    {
                                                        isFuncAct = true;
                                                        break;
                                                    }
                                                }
                                            }


                                            break;
                                        }

                                        // Otherwise the control must match a control's _ID or
                                        // _Name, or the page's own _ID or 名称; the first match
                                        // decides isFuncAct and ends the loop.
                                        foreach (ControlBase con in page1.ControlList)
                                        {
                                            if (controlBarckVal.Replace("\"", "").ToString() == "0" || con._ID.ToString() == controlBarckVal || con._Name == CBVal || page1.OperArea._ID.ToString() == controlBarckVal || page1.OperArea.名称.ToString() == CBVal)//是control_ID或者名称
                                            {
                                                isControl = true;
                                                //特殊值，判断function还是action
                                                if (property[2].IndexOf("Function") == 0)//function
                                                {
                                                    int ct = getControlClassID(PBVal, CBVal);
                                                    List<ResProperty> listFunction = getFunctionList(ct);
                                                    foreach (ResProperty Fres in listFunction)
                                                    {
                                                        if (Fres.name == ABVal || Fres.id.ToString() == actionBarckVal)
                                                        {
                                                            isFuncAct = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                else if (property[2].IndexOf("Action") == 0)//action
                                                {
                                                    int ct = getControlClassID(PBVal, CBVal);
                                                    List<ResProperty> listAction = getActionList(ct.ToString(), CBVal);
                                                    foreach (ResProperty Ares in listAction)
                                                    {
                                                        if (Ares.id.ToString() == actionBarckVal || Ares.name == ABVal)
                                                        {
                                                            isFuncAct = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                break;

                                            }
                                        }
                                        if (controlBarckVal == "0")
                                        {
                                            if (actionBarckVal == "0")
                                            {
                                                isControl = true;
                                                isFuncAct = true;
                                            }
                                        }
                                        break;
                                    }
                                }
                                #endregion
                            }
                            // All three lookups must succeed; a matched page with an unknown
                            // control or function falls through to false.
                            if (isPage)
                            {
                                if (isControl)
                                {
                                    if (isFuncAct)
                                    {
                                        return true;
                                    }
                                }
                            }

                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            else
                return true;
            return false;
        }

        /// <summary>
        /// 查找判断do while语句的格式是否合法 6.3
        /// </summary>
        /// <param name="end">do while语句的开始位置</param>
        /// <returns></returns>
        public bool SearchDoWhile(int end)
        {
            // Starts at the '}' of the do block and takes the first later code line that begins
            // with "while(", even when other lines come in between.
            for (int i = end; i < actionString.Length; i++)
            {
                #region 查找while关键字
                string text = ActionRtBoxTextTrim2(i);
                if (text.IndexOf("while(") == 0)
                {
                    dowhileIndex = i;
                    brackBalance = 0;
                    stringList = new SortedList<object, string>();
                    getString(text.Trim(), -1);

                    // Substring(5) cuts "while" and keeps the '(': "while(x==1)//c" becomes
                    // "(x=1)" after the replace and the comment cut.
                    string matter = text.Trim().Substring(5);
                    matter = matter.Replace("==", "=");
                    int commentIndex = matter.IndexOf("//");
                    if (commentIndex > 0)
                    {
                        matter = matter.Substring(0, commentIndex);
                    }

                    if (polanCode.codeExp(matter))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                #endregion
            }
            // With no while line after the block the result is false, and overall reports the do
            // block as having no while.
            return false;
        }

        /// <summary>
        /// 查找for()的格式是否是for(i=0;i<n;i++)
        /// </summary>
        /// <param name="s">for语句</param>
        /// <returns></returns>
        public bool SearchFor(string s)
        {
            //首先判断第一个分号的格式是否正确
            bool limitRead = false;
            string limit = "";
            int index = 0;
            string pa = "^\\+?[1-9][0-9]*$";
            Regex rg = new Regex(pa);
            // Index 10 is the first character after the 10-character prefix "for(i=0;i<" that
            // overall already required, so limit collects the bound up to the first ';'.
            for (int i = 10; i < s.Length; i++)
            {
                if (s[i].ToString() == ";")
                {
                    limitRead = true;
                    index = i;
                    // The bound must be a positive integer literal such as "10" or "+10"; "0",
                    // "010" or a name such as "n" gives false.
                    if (rg.IsMatch(limit))
                    {
                        break;
                    }
                    else
                        return false;
                }
                if (!limitRead)
                {
                    limit += s[i].ToString();
                }
            }
            // Example "for(i=0;i<10;i++)": index is 12 at the ';', and SubString(s, 12, 15) reads
            // ";i++", leaving out the final ')'. With no ';' after the bound, index stays 0 and
            // the step cannot match.
            string step = SubString(s, index, s.Length - 2);
            // With a trailing comment the step must end two characters before "//", so ')' must
            // sit directly before it: "for(i=0;i<10;i++)//x" passes, while a space before "//"
            // gives false.
            if (s.IndexOf("//") > 0)
            {
                if (SubString(s, index, s.IndexOf("//") - 2).Equals(";i++"))
                {
                    return true;
                }
                else
                    return false;
            }
            if (step.Equals(";i++"))
            {
                return true;
            }
            else
                return false;


        }

        /// <summary>
        /// 查找else判断前面是否有if判断
        /// </summary>
        /// <param name="end"></param>
        /// <returns></returns>
        public bool SearchElse(int end)
        {
            //对结束符}第一个括号进行判断，前面必须对应一个关键字if
            int closeCount = 0;
            int openCount = 0;
            bool blIf = false;
            // Walks up from the else line counting '}' and '{' lines; the first line containing
            // "if" met once exactly one of each has been passed counts as the matching if.
            // Example: "if(a>1)", "{", "x=1;", "}", "else" gives true.
            for (int i = end; i >= 0; i--)
            {
                if (actionString[i].Trim() == "}")
                {
                    closeCount++;
                }
                else if (actionString[i].Trim() == "{")
                {
                    openCount++;
                }
                else if (actionString[i].Trim().IndexOf("if") >= 0 && closeCount == 1 && openCount == 1)
                {
                    blIf = true;
                    break;
                }
            }
            return blIf;
        }

        /// <summary>
        /// 提取字符串中的括号，内部为表达式  6.3
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string getBrackContent(string s)
        {
            brackBool = true;
            brackCount = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i].ToString() == "(")
                {
                    // Requires stringList built by getString on this same string; the first '('
                    // and its recorded ')' bound the result, and a '(' with no entry throws
                    // KeyNotFoundException from the SortedList indexer. Without any '(' the result
                    // is an empty string.
                    int end = Convert.ToInt32(stringList[i.ToString()]);
                    string strSub = SubString(s, i + 1, end - 1);
                    return strSub;
                }
            }
            return "";
        }

        /// <summary>
        /// 计算是否符合小括号的批度  6.3
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        public int getString2(string s, int start)
        {
            int end;
            try
            {
                // Same recursion as getString, but it fills stringList2 and still moves the shared
                // brackBalance.
                start += 1;
                if (start >= s.Length) return 0;
                char ch = s[start];
                if (ch.ToString().Equals("("))
                {
                    end = getString2(s, start);
                    brackBalance++;
                    stringList2.Add(start.ToString(), end.ToString());
                    Console.WriteLine(start + "--" + end);
                    return getString2(s, end);
                }
                else if (s[start].ToString().Equals(")"))
                {
                    brackBalance--;
                    return start;
                }
                else return getString2(s, start);
            }
            catch
            {
                brackBalance = 1;
                return 0;
            }

        }

        /// <summary>
        /// 消除最外面的括号  6.3
        /// </summary>
        /// <param name="s"></param>
        public void clearBrack(string s)
        {
            // Peels the outer pair while the "(" at index 0 closes at the last character. Example:
            // "((a>b))" gives unbracketed = "a>b" and brackCount 2, but "(a)+(b)" is left alone
            // because its first "(" closes at 2.
            stringList2 = new SortedList<object, string>();
            getString2(s, -1);   //计算括号匹配
            // Only a '(' at index 0 can be peeled, and the key "0" exists only when s starts with
            // a '(' that getString2 recorded.
            if (stringList2.ContainsKey("0"))
            {
                if (stringList2.Count > 0)
                {
                    if (stringList2["0"] == (s.Length - 1).ToString())
                    {
                        brackBool = true;
                        brackCount++;
                        s = s.Remove(0, 1);
                        s = s.Remove(s.Length - 1, 1);
                        clearBrack(s);//递归
                    }
                }
            }
            else
            {
                unbracketed = s;
            }

        }

        /// <summary>
        /// 得到函数第一个左括号和第一个右括号内部的值   6.3
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string getBarckValue(string s)
        {
            // Returns the text between the first "(" and the next ")", or the whole string when
            // there is no "(".
            string value = "";
            int leftCount = 0;
            // leftCount counts every '(' and text is collected only while it is exactly 1; a
            // second '(' before the first ')' lifts it past 1, and then the whole input is
            // returned. Example: Control("btn") gives "btn" with its quotes.
            for (int i = 0; i < s.Length; i++)
            {
                if (leftCount == 1)
                {
                    if (s[i].ToString() == ")")
                    {
                        return value;
                    }
                    else
                    {
                        value += s[i].ToString();
                    }
                }

                if (s[i].ToString() == "(")
                {
                    leftCount++;
                }

            }
            return s;
        }

        /// <summary>
        ///得到外面两重小括号里的表达式    6.3
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string getBarckString(string s)
        {
            int leftBarckCount = 0;//左括号数目
            int start = 0;
            // Once two '(' have been counted, start follows the latest character, and a ')'
            // removes from start - 1 through that ')'. Example: "f(a(b)c)" becomes "f(ac)", and
            // the loop goes on over the shortened string.
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i].ToString() == "(")
                {
                    leftBarckCount++;
                }
                if (leftBarckCount == 2)
                {
                    if (s[i].ToString() == ")")
                    {
                        s = s.Remove(start - 1, i - start + 2);
                        getBarckString(s);
                    }
                    else
                    {
                        start = i;
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// 查找表达式中属性对应的value
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="index">Value值得位置</param>
        /// <returns></returns>
        public bool SearchFunctPara(string s1, int index)
        {
            #region Earth
            bool leftFound = false;
            int leftBarkCount = 0;
            int rightBarkCount = 0;
            // Walks left from index, counting a ')' only after a '(' has been seen. At the second
            // '(' the answer is decided: true only if exactly one ')' was counted and the eight
            // characters just before that '(' spell Function, whose length is eight.
            for (int i = index; i >= 0; i--)
            {
                if (s1[i].ToString() == "(")
                {
                    leftFound = true;
                    leftBarkCount++;
                }
                if (s1[i].ToString() == ")")
                {
                    if (leftFound)
                    {
                        rightBarkCount++;
                    }

                }
                if (leftBarkCount == 2)
                {
                    if (rightBarkCount == 1)
                    {
                        string s = SubString(s1, i - 8, i - 1);
                        if (s == "Function")
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }

            }
            return false;
            #endregion
        }

        /// <summary>
        /// 截取字符串中的部分字符 6.3
        /// </summary>
        /// <param name="s"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static string SubString(string s, int start, int end)
        {
            string sString = "";
            // Inclusive range: SubString("abcdef", 1, 3) gives "bcd". An end beyond s.Length gives
            // an empty string, while indices equal to s.Length are skipped, so an end of exactly
            // s.Length still works.
            if (s.Length >= end)
            {

                for (int i = start; i <= end; i++)
                {
                    if (i < s.Length)
                    {
                        sString += s[i].ToString();
                    }
                }
            }
            return sString;
        }

        /// <summary>
        /// 得到当前指针指向的字符串  6.3
        /// </summary>
        /// <param name="lineNum">当前的指针位置</param>
        /// <returns>返回程序中开关,变量，set语句，表达式等的内容</returns>
        public string ActionRtBoxTextTrim(int lineNum)
        {
            for (int i = lineNum; i >= 0; i--)
            {
                if (actionString[i].Trim() != "" && actionString[i].Trim().IndexOf("//") != 0)
                {
                    this.tempLine = i;
                    return actionString[i].Trim();
                }
            }
            return actionString[0].Trim();
        }

        /// <summary>
        /// 查找相对应左括号的序号   6.3
        /// </summary>
        /// <param name="lineNum">右括号的序号</param>
        /// <returns></returns>
        public int SearchLeftBrack(int lineNum)
        {
            // Gives the nearest line at or above lineNum that starts with '{', without counting
            // nesting, and -1 when there is none.
            for (int i = lineNum; i >= 0; i--)
            {
                if (actionString[i].Trim().IndexOf("{") == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 得到控件得到函数列表    6.3
        /// </summary>
        /// <param name="classid"></param>
        /// <returns></returns>
        public List<ResProperty> getFunctionList(int classid)//参数
        {
            List<ResProperty> myFunctionList = new List<ResProperty>();
            XmlElement xmlFunctionList = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + classid + "']/FunctionList") as XmlElement;
            // A class without a FunctionList, or -1 for no class, gives an empty list.
            if (xmlFunctionList == null)
                return myFunctionList;
            foreach (XmlElement xeFunction in xmlFunctionList.ChildNodes)
            {
                ResProperty rFunc = new ResProperty();

                // A child without FunctionID still takes a slot, with id 999 and an empty name, so
                // the list keeps one entry per child node.
                if (xeFunction != null && xeFunction.GetAttribute("FunctionID") != "")
                {
                    rFunc.id = Convert.ToInt32(xeFunction.GetAttribute("FunctionID"));
                    rFunc.name = xeFunction.GetAttribute("Name");
                }
                else
                {
                    rFunc.id = 999;
                    rFunc.name = "";
                }
                myFunctionList.Add(rFunc);
            }
            return myFunctionList;
        }

        /// <summary>
        /// 得到控件classid  6.3
        /// </summary>
        /// <param name="pname"></param>
        /// <param name="cname"></param>
        /// <returns></returns>
        public static int getControlClassID(string pname, string cname)
        {
            // Only the first page whose 名称 or _ID equals pname is searched; a control not found
            // there gives -1, as an unknown page does.
            foreach (PageWindow page in StaticVar.PProject.pageList)
            {
                if (page.OperArea.名称 == pname || page.OperArea._ID.ToString() == pname)
                {


                    // A control value of 0 after removing quotes, or one naming the page itself,
                    // selects the page's own class.
                    if (cname.Replace("\"", "") == "0" || page.OperArea.名称 == cname || page.OperArea._ID.ToString() == cname)
                    {
                        return page.OperArea._Class;
                    }
                    foreach (ControlBase con in page.ControlList)
                    {
                        if (con._Name == cname || con._ID.ToString() == cname)
                        {
                            return con._Class;
                        }
                    }
                    break;
                }
            }
            return -1;
        }

        /// <summary>
        /// lineNum是指针，首先判断此时指针指向什么东西，然就赋给text
        /// </summary>
        /// <param name="lineNum"></param>
        /// <returns></returns>
        public string ActionRtBoxTextTrim2(int lineNum)
        {
            // Past the end it returns an empty string, which overall reports as a header without
            // its '{'.
            if (lineNum >= this.actionString.Length)
            {
                return "";
            }

            for (int i = lineNum; i < actionString.Length; i++)
            {
                if (actionString[i].Trim() != "" && actionString[i].Trim().IndexOf("//") != 0)
                {
                    tempLine = i;
                    return actionString[i].Trim();
                }
            }
            // With only blank or comment lines left, the line at lineNum itself is returned,
            // trimmed.
            return actionString[lineNum].Trim();
        }

        public List<ResProperty> getPropertyList(int classID)//参数
        {
            List<ResProperty> myPropertyList = new List<ResProperty>();
            XmlElement xmlPropertyList = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + classID + "']/PropertyList") as XmlElement;
            if (xmlPropertyList != null)
            {
                foreach (XmlElement xePro in xmlPropertyList.ChildNodes)
                {
                    ResProperty rPro = new ResProperty();
                    // GetAttribute returns an empty string for an absent PropertyID, and
                    // Convert.ToInt32 throws FormatException on it.
                    rPro.id = Convert.ToInt32(xePro.GetAttribute("PropertyID"));
                    rPro.name = xePro.GetAttribute("Name");
                    myPropertyList.Add(rPro);
                }
            }
            return myPropertyList;
        }
        /// <summary>
        /// 得到动作列表
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="conid"></param>
        /// <returns></returns>
        public List<ResProperty> getActionList(string pid, string conid)//参数
        {
            string pa = "^\\+?[1-9][0-9]*$";
            Regex rg = new Regex(pa);

            // A pid that is a positive integer is taken as an id; anything else, including "0" or
            // "-1", is taken as a name and resolved first.
            if (rg.IsMatch(pid))//如果是一个数字就不是系统的动
            {

                List<ResProperty> myActionList = new List<ResProperty>();
                // Ids 250 to 255 are looked up as command sets in Commands.xml, where conid
                // selects a Group by eID; other ids select a component class in Components.xml.
                if (Convert.ToInt32(pid) >= 250 && Convert.ToInt32(pid) <= 255)
                {

                    // A conid that is not a positive integer is treated as a group Name and
                    // replaced by that group's eID; if no group has that name it stays unchanged.
                    if (!rg.IsMatch(conid))//如果conid不是数字，就转化为数字
                    {
                        XmlElement group = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + pid + "']/Group[@Name='" + conid + "']") as XmlElement;
                        if (group != null)
                        {
                            conid = group.GetAttribute("eID");
                        }
                    }
                    XmlElement xml = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + pid + "']/Group[@eID='" + conid + "']") as XmlElement;
                    if (xml != null)
                    {
                        foreach (XmlElement xe in xml.ChildNodes)
                        {
                            ResProperty reso = new ResProperty();
                            reso.id = Convert.ToInt32(xe.GetAttribute("cID"));
                            reso.name = xe.GetAttribute("Name");

                            myActionList.Add(reso);
                        }
                    }
                }
                else
                {
                    XmlElement xmlActionList = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + pid + "']/ActionList") as XmlElement;
                    if (xmlActionList != null)
                    {

                        foreach (XmlElement xeAction in xmlActionList.ChildNodes)
                        {
                            ResProperty res = new ResProperty();
                            res.id = Convert.ToInt32(xeAction.GetAttribute("ActionID"));
                            res.name = xeAction.GetAttribute("Name");
                            myActionList.Add(res);
                        }
                    }
                }

                return myActionList;
            }
            //如果pid是字符串的时候动作列表
            else
            {
                #region
                List<ResProperty> myActionList = new List<ResProperty>();
                // A name is first resolved to its command set ID; if no set has that name, id_temp
                // stays 0 and the page and control path below is taken.
                XmlElement commandSet = xmlCommand.SelectSingleNode("/CommandsList/Commads[@Name='" + pid + "']") as XmlElement;
                int id_temp = 0;
                if (commandSet != null)
                {
                    id_temp = Convert.ToInt32(commandSet.GetAttribute("ID"));
                }
                // Here conid is used as the eID directly, without the name-to-eID step of the
                // numeric branch.
                if (id_temp >= 250 && id_temp <= 255)
                {
                    // The set is looked up by the ID its name resolved to.
                    XmlElement xml = xmlCommand.SelectSingleNode("/CommandsList/Commads[@ID='" + id_temp + "']/Group[@eID='" + conid + "']") as XmlElement;
                    if (xml != null)
                    {
                        foreach (XmlElement xe in xml.ChildNodes)
                        {
                            ResProperty reso = new ResProperty();
                            reso.id = Convert.ToInt32(xe.GetAttribute("cID"));
                            reso.name = xe.GetAttribute("Name");
                            myActionList.Add(reso);
                        }
                    }
                }
                else
                {
                    pid = pid.Replace("\"", "");
                    conid = conid.Replace("\"", "");
                    // pid and conid are now page and control values; the class from
                    // getControlClassID, -1 when nothing matches, picks the ActionList to read.
                    int classid = getControlClassID(pid, conid);//pid 名称   conid  

                    XmlElement xmlActionList = xmlCompon.SelectSingleNode("/ComponentList/Component[@ClassID='" + classid + "']/ActionList") as XmlElement;
                    if (xmlActionList != null)
                    {

                        foreach (XmlElement xeAction in xmlActionList.ChildNodes)
                        {
                            ResProperty res = new ResProperty();
                            res.id = Convert.ToInt32(xeAction.GetAttribute("ActionID"));
                            res.name = xeAction.GetAttribute("Name");
                            myActionList.Add(res);
                        }
                    }
                }
                return myActionList;
                #endregion
            }
        }
    }
}
