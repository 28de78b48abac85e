/*
 * Spells a decimal amount in words, followed by "dinar" with an ending and the two decimal places
 * as digits with "par" plus an ending. The amount is formatted with two decimals and cut from the
 * right into three-character groups; the first group is always the decimal part, and each later
 * group's position (strCount) picks its scale word. Group words are collected in strList lowest
 * first and then joined in reverse order without spaces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Brabetia.Business.Core
{
    public static class NumberToString
    {
        public static string NumberToWord(decimal amount)
        {
            // Both unit tables hold words for 1 to 19 and differ only in their first two entries.
            // txtJed2 is used for the lowest integer group and for group 3, and txtJed1 for groups
            // 2, 4 and 5.
            var txtJed1 = new string[] { "jedna", "dve", "tri", "četiri", "pet", "šest", "sedam", "osam", "devet", "deset", "jedanaest", "dvanaest", "trinaest", "četrnaest", "petnaest", "šesnaest", "sedamnaest", "osamnaest", "devetnaest" };
            var txtJed2 = new string[] { "jedan", "dva", "tri", "četiri", "pet", "šest", "sedam", "osam", "devet", "deset", "jedanaest", "dvanaest", "trinaest", "četrnaest", "petnaest", "šesnaest", "sedamnaest", "osamnaest", "devetnaest" };
            // Indexed by the tens digit; entries 0 and 1 are empty because 10 to 19 come from the
            // unit tables.
            var txtDes = new string[] { "", "", "dvadeset", "trideset", "četrdeset", "pedeset", "šezdeset", "sedamdeset", "osamdeset", "devedeset" };
            // Indexed by the hundreds digit; entry 0 is empty, so a group such as "034" adds
            // nothing for its hundreds.
            var txtSto = new string[] { "", "sto", "dvesta", "trista", "četiristo", "petsto", "šesto", "sedamsto", "osamsto", "devetsto" };
            // Indexed by strCount - 2, so groups 2 to 5 each get one stem; an integer part longer
            // than 15 digits reaches group 6 and raises IndexOutOfRangeException.
            var postTxt = new string[] { "hiljad", "milion", "milijard", "bilion" };

            // The row is the scale stem. The column is the last digit minus 1 for digits 1 to 4,
            // and column 4 for 0, 5 to 9 and the teens; for example, 2 in group 2 takes row 0,
            // column 1, giving "hiljade".
            var postFix = new string[,] { { "a", "e", "e", "e", "a" },
                                             { "",  "a", "a", "a", "a"},
                                             { "a", "e", "e", "e", "i"},
                                             { "",  "a", "a", "a", "a"}};

            // Endings for "par", picked by the same column rule as a postFix row.
            var paraFix = new string[] { "a", "e", "e", "e", "a" };
            // The en-US culture guarantees a '.' separator, which the loop relies on to spot the
            // decimal group; "0.00" also rounds to two decimals.
            var strNum = amount.ToString("0.00", CultureInfo.CreateSpecificCulture("en-US"));

            var partPara = "";
            var strPart = "";
            var dinFix = "";

            // Looks at the last integer digit: "dinar" stays bare only when that digit is 1 and
            // the digit before it is not 1, so 1 and 21 give "dinar" while 11 and 5 give "dinara".
            if (strNum.Substring(strNum.Length - 4, 1) != "1" || (strNum.Length > 4 && strNum.Substring(strNum.Length - 5, 1) == "1"))
                dinFix = "a";

            // strCount is 0 for the decimal group and 1 for the lowest integer group; groups from
            // 2 up add a postTxt stem.
            int strCount = 0;
            var strList = new List<string>();

            while (strNum.Length > 0)
            {
                string strPost = "";

                // Takes the last three characters, or whatever is left when fewer remain, so only
                // the highest integer group can have one or two digits.
                if (strNum.Length >= 3)
                {
                    strPart = strNum.Substring(strNum.Length - 3, 3);
                    strNum = strNum.Remove(strNum.Length - 3, 3);
                }
                else
                {
                    strPart = strNum;
                    strNum = strNum.Remove(0, strNum.Length);
                }

                // This branch runs for the first group. It sets partPara, which is appended after
                // all the words, and writes the decimals as digits: 22 gives "dinara i 22 pare",
                // 56 gives "dinara i 56 para", and 0 gives just "dinara".
                if (strPart[0] == '.')
                {
                    strPart = strPart.Replace(".", "");
                    if (Convert.ToInt32(strPart) >= 20)
                    {
                        if (Convert.ToInt32(strPart.Substring(1, 1)) > 4)
                            partPara = "dinar" + dinFix + " i " + Convert.ToInt32(strPart).ToString() + " par" + paraFix[4];
                        else if (Convert.ToInt32(strPart.Substring(1, 1)) > 0)
                            partPara = "dinar" + dinFix + " i " + Convert.ToInt32(strPart).ToString() + " par" + paraFix[Convert.ToInt32(strPart.Substring(1, 1)) - 1];
                        else
                            partPara = "dinar" + dinFix + " i " + Convert.ToInt32(strPart).ToString() + " par" + paraFix[4];
                    }
                    else if (Convert.ToInt32(strPart) > 0)
                    {
                        if (Convert.ToInt32(strPart) > 4)
                            partPara = "dinar" + dinFix + " i " + Convert.ToInt32(strPart).ToString() + " par" + paraFix[4];
                        else
                            partPara = "dinar" + dinFix + " i " + Convert.ToInt32(strPart).ToString() + " par" + paraFix[Convert.ToInt32(strPart) - 1];
                    }
                    else
                    {
                        partPara = "dinar" + dinFix;
                    }
                }
                else if (strPart.Length == 3)
                {
                    if (!string.IsNullOrEmpty(strPart.Substring(0, 1)))
                        strPost += txtSto[Convert.ToInt32(strPart.Substring(0, 1))];

                    // From 20 to 99 the tens word comes first, then the unit word if the unit is
                    // non-zero; in scale groups the stem follows, with an ending chosen by the
                    // unit digit (column 4 when it is 0).
                    if (Convert.ToInt32(strPart.Substring(1, 2)) >= 20)
                    {
                        strPost += txtDes[Convert.ToInt32(strPart.Substring(1, 1))];
                        if (strCount > 1)
                        {
                            if (Convert.ToInt32(strPart.Substring(2, 1)) > 0)
                            {
                                if (strCount == 3)
                                    strPost += txtJed2[Convert.ToInt32(strPart.Substring(2, 1)) - 1];
                                else
                                    strPost += txtJed1[Convert.ToInt32(strPart.Substring(2, 1)) - 1];

                                if (Convert.ToInt32(strPart.Substring(2, 1)) > 4)
                                    strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                                else
                                    strPost += postTxt[strCount - 2] + postFix[strCount - 2, Convert.ToInt32(strPart.Substring(2, 1)) - 1];
                            }
                            else
                                strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                        }
                        else
                        {
                            if (Convert.ToInt32(strPart.Substring(2, 1)) > 0)
                                strPost += txtJed2[Convert.ToInt32(strPart.Substring(2, 1)) - 1];
                        }
                    }

                    else if (strCount > 1)
                    {
                        // Below 20 in a scale group, the number word comes from this group's unit
                        // table, then the stem follows the column rule, with teens always taking
                        // column 4.
                        if (strCount == 3)
                        {
                            if (Convert.ToInt32(strPart.Substring(1, 2)) > 0)
                                strPost += txtJed2[Convert.ToInt32(strPart.Substring(1, 2)) - 1];
                        }
                        else
                        {
                            if (Convert.ToInt32(strPart.Substring(1, 2)) > 0)
                                strPost += txtJed1[Convert.ToInt32(strPart.Substring(1, 2)) - 1];
                        }
                        if (Convert.ToInt32(strPart.Substring(2, 1)) > 4 || strPart.Substring(1, 1) == "1")
                            strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                        else if (Convert.ToInt32(strPart.Substring(2, 1)) > 0)
                            strPost += postTxt[strCount - 2] + postFix[strCount - 2, Convert.ToInt32(strPart.Substring(2, 1)) - 1];
                        else
                        {
                            // When the last two digits are 00, a non-zero group such as "500"
                            // still gets the stem ("petsto" + "hiljada"), while "000" adds
                            // nothing, so empty scale groups vanish.
                            if (Convert.ToInt32(strPart.Substring(1, 2)) == 10 || (Convert.ToInt32(strPart.Substring(1, 2)) == 0 && Convert.ToInt32(strPart) > 0))
                                strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                        }
                    }

                    else if (Convert.ToInt32(strPart.Substring(1, 2)) > 0)
                        strPost += txtJed2[Convert.ToInt32(strPart.Substring(1, 2)) - 1];
                    else
                    {
                        if (Convert.ToInt32(strPart.Substring(1, 2)) == 10)
                            strPost += txtJed2[Convert.ToInt32(strPart.Substring(1, 2)) - 1];
                    }
                    // An all-zero lowest group adds an empty string, so 1000.00 gives
                    // "jednahiljada" + "" + "dinara".
                    strList.Add(strPost);
                }
                else if (strPart.Length == 2)
                {
                    // A two-digit leading group follows the same rules as the last two digits of a
                    // three-digit group.
                    if (Convert.ToInt32(strPart) >= 20)
                    {
                        strPost += txtDes[Convert.ToInt32(strPart.Substring(0, 1))];
                        if (strCount > 1)
                        {
                            if (Convert.ToInt32(strPart.Substring(1, 1)) > 0)
                            {
                                if (strCount == 3)
                                {
                                    if (Convert.ToInt32(strPart.Substring(1, 1)) > 0)
                                        strPost += txtJed2[Convert.ToInt32(strPart.Substring(1, 1)) - 1];
                                }
                                else
                                {
                                    if (Convert.ToInt32(strPart.Substring(1, 1)) > 0)
                                        strPost += txtJed1[Convert.ToInt32(strPart.Substring(1, 1)) - 1];
                                }
                                if (Convert.ToInt32(strPart.Substring(1, 1)) > 4)
                                    strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                                else
                                    strPost += postTxt[strCount - 2] + postFix[strCount - 2, Convert.ToInt32(strPart.Substring(1, 1)) - 1];
                            }
                            else
                                strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                        }
                        else
                        {
                            if (Convert.ToInt32(strPart.Substring(1, 1)) > 0)
                                strPost += txtJed2[Convert.ToInt32(strPart.Substring(1, 1)) - 1];
                        }
                    }
                    else if (strCount > 1)
                    {
                        if (strCount == 3)
                            strPost += txtJed2[Convert.ToInt32(strPart) - 1];
                        else
                            strPost += txtJed1[Convert.ToInt32(strPart) - 1];
                        if (Convert.ToInt32(strPart) > 4)
                            strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                        else
                            strPost += postTxt[strCount - 2] + postFix[strCount - 2, Convert.ToInt32(strPart) - 1];
                    }

                    else if (Convert.ToInt32(strPart) > 0)
                        strPost += txtJed2[Convert.ToInt32(strPart) - 1];
                    else
                    {
                        if (Convert.ToInt32(strPart) == 10)
                            strPost += txtJed2[Convert.ToInt32(strPart) - 1];
                    }

                    strList.Add(strPost);
                }
                else
                {
                    // A single leading digit in a scale group gives its word plus stem, for
                    // example 2 in group 3 gives "dva" + "miliona". In the lowest group 0 adds
                    // nothing, so 0.50 yields only "dinara i 50 para".
                    if (strCount > 1)
                    {
                        if (strCount == 3)
                            strPost += txtJed2[Convert.ToInt32(strPart) - 1];
                        else
                            strPost += txtJed1[Convert.ToInt32(strPart) - 1];
                        if (Convert.ToInt32(strPart) > 4)
                            strPost += postTxt[strCount - 2] + postFix[strCount - 2, 4];
                        else
                            strPost += postTxt[strCount - 2] + postFix[strCount - 2, Convert.ToInt32(strPart) - 1];
                    }
                    else if (Convert.ToInt32(strPart) > 0)
                        strPost += txtJed2[Convert.ToInt32(strPart) - 1];
                    strList.Add(strPost);
                }
                strCount += 1;
            }


            var parseStr = "";
            // Groups were collected lowest first, so they are joined in reverse.
            for (int i = strList.Count - 1; i >= 0; i--)
                parseStr += strList[i];

            // Trace for 1234.56: dinFix is "a" because the last integer digit is 4. ".56" gives
            // "dinara i 56 para", "234" gives "dvesta" + "trideset" + "četiri", and "1" in group 2
            // gives "jedna" + "hiljada", so the result is "jednahiljadadvestatridesetčetiridinara
            // i 56 para".
            return parseStr + partPara;
        }
    }
}
