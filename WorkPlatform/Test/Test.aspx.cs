/*
 * Parses a range-lookup formula of the form DECODE(a<=N<=b,value;...) and shows its inner text in
 * Label1. GetFormula strips the outer parentheses, and Page_Load splits the rest into
 * ';'-separated clauses. For each clause, GetBeginNumber and GetEndNumber read the bounds from the
 * part before the comma. When number falls inside a clause's bounds, that clause's value is parsed
 * into resultNumber, and a later matching clause overwrites an earlier one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WorkPlatform.Test
{
    public partial class frm_Test_Page : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int number =0;
            string formula = "DECODE(1<=N<=5,70;6<=N<=10,80)";
            string resultformula = this.GetFormula(formula);
            string[] allFormulaArray = resultformula.Split(';');
            int BeginNumber = 0,EndNumber = 0,resultNumber=0;
            string singleFormula;
            // With number 0, neither clause of the sample matches (bounds 1 to 5 and 6 to 10), so
            // resultNumber stays 0.
            foreach (string item in  allFormulaArray)
            {
                 BeginNumber = this.GetBeginNumber(item.Split(',')[0]);
                 EndNumber = this.GetEndNumber(item.Split(',')[0]);
                if (BeginNumber <= number && number <= EndNumber)
                {
                    singleFormula = item.Split(',')[1];
                    int.TryParse(singleFormula, out resultNumber);
                }
            }
            Label1.Text = resultformula;
        }
        /// <summary>
        /// 获取公式
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        public string GetFormula(string formula)
        {
            int endint = 0;
            int startint = 0;
            for (int i = formula.Length - 1; i > 0; i--)
            {
                //从后往前找到第一个ASCII码位41的字符，也即 ")"
                if (formula[i] == ')')
                {
                    endint = i;
                    break;
                }

            }
            for (int j = 0; j < formula.Length; j++)
            {
                //从前往后找到第一个ASCII码位40的字符，也即 "("
                if (formula[j] == '(')
                {
                    startint = j+1;
                    break;
                }
            }
            // For the sample, '(' is at index 6, so startint is 7, and the last ')' is the final
            // character, which gives "1<=N<=5,70;6<=N<=10,80". If no ')' is found, endint stays 0
            // and the negative length makes Substring throw.
            return formula.Substring(startint,endint - startint);
        }
        /// <summary>
        /// 提取单条公式的最大值
        /// </summary>
        /// <param name="SingleStr"></param>
        /// <returns></returns>
        public int GetEndNumber(string SingleStr)
        {
            int endint = 0;
            for (int i = SingleStr.Length - 1; i > 0; i--)
            {
                //如果遇到 '='时，说明已找到结尾
                if (SingleStr[i] == '=')
                {
                    endint  = i;
                    break;
                }
            }
            int resultnumber=0;
            // The loop stops above index 0, so only an '=' after the first character counts. For
            // "6<=N<=10" the last '=' is at index 5, giving Substring(6, 2) = "10". Text that does
            // not parse yields 0 through TryParse.
            string resultstr = SingleStr.Substring(endint + 1, SingleStr.Length - 1 - endint);
            int.TryParse(resultstr, out resultnumber);
            return resultnumber;
        }
        /// <summary>
        /// 提取单条公式的起点
        /// </summary>
        /// <param name="SingleStr"></param>
        /// <returns></returns>
        public int GetBeginNumber(string SingleStr)
        {
            int endint = 0;
            for (int i = 0; i< SingleStr.Length; i++)
            {
                //如果遇到 '<'时，说明已找到起点的最后字符
                if (SingleStr[i] == '<')
                {
                    endint = i + 1;
                    break;
                }
            }
            int resultnumber = 0;
            // For "1<=N<=5" the first '<' is at index 1, so endint is 2 and the text before it,
            // "1", is parsed. With no '<', endint stays 0 and Substring(0, -1) throws.
            string resultstr = SingleStr.Substring(0, endint - 1);
            int.TryParse(resultstr, out resultnumber);
            return resultnumber;
        }
    }
}
