/*
 * Runs the extra V1.7 cross-field checks on a bid file's flattened XML elements and returns every
 * problem found as newline-separated text. Which checks run depends on packInfo. The QZB package
 * type checks conditional required items, a provisional-sum table, and the bid evaluation method's
 * code, name and version; for the QP02 method it also checks score limits and totals. The QTB type
 * checks an amount sum and an uppercase amount, each gated by TbwjlType. Failures are either
 * written straight to the StringBuilder or collected as data item codes in columnCodeList, which
 * every CheckSjxSfwk call also receives. At the end the codes are deduplicated and each is
 * resolved through CheckHelper against one of the two ValidateConfig objects to produce more
 * message text.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
     public partial class CheckOtherBussinessGCZCB : ICheckOther
    {
        /// <summary>
        /// 特殊检测项目：V1.7 [概算造价文件]
        /// </summary>
        public string CheckOtherForV17(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Collects every message. The method returns its text, so an empty result means no
            // line was appended.
            StringBuilder sb = new StringBuilder();

            // Data item codes to be reported by the final loop. A code may land here more than
            // once before the Distinct step.
            List<String> columnCodeList = new List<String>();

            // Package types other than QZB and QTB run no checks here. They reach the final loop
            // with an empty list and return an empty string.
            if (packInfo.PackageType == WjType.QZB)
            {
                #region

                // Each pair below calls CheckSjxSfwk for a dependent item with true only when its
                // governing item holds the exact value shown, and with false otherwise. Every
                // element named 数据项子目 must carry a 数据项代码 attribute, or reading .Value on the
                // missing attribute throws.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020150" && c.Value == "是") > 0)
                {
                    CheckSjxSfwk("QZ01020151", dataList, columnCodeList, true);
                }
                else
                {
                    CheckSjxSfwk("QZ01020151", dataList, columnCodeList, false);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020151" && c.Value == "联合体形式预留") > 0)
                {
                    CheckSjxSfwk("QZ01020152", dataList, columnCodeList, true);
                }
                else
                {
                    CheckSjxSfwk("QZ01020152", dataList, columnCodeList, false);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020157" && c.Value == "是") > 0)
                {
                    CheckSjxSfwk("QZ01020158", dataList, columnCodeList, true);
                }
                else
                {
                    CheckSjxSfwk("QZ01020158", dataList, columnCodeList, false);
                }

                // Unlike the pairs above, QZ01020186 and QZ01030119 are checked only in the true
                // case. When the governing item is not 是, no call is made for them at all.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020185" && c.Value == "是") > 0)
                {
                    CheckSjxSfwk("QZ01020186", dataList, columnCodeList, true);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01030118" && c.Value == "是") > 0)
                {
                    CheckSjxSfwk("QZ01030119", dataList, columnCodeList, true);
                }

                //当{QZ01020159}的值为是时，数据表【专业工程暂估价列表（QZ01020061）】内容不可为空。
                var zcgs = false;
                // zcgs becomes true if any QZ01020061 table element, across all such tables, has
                // at least one row. It is worked out before the QZ01020159 test so that both
                // branches can use it.
                var zcgsBz = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01020061").ToList();
                foreach (var bz in zcgsBz)
                {
                    if (bz.Elements("数据行子目").Count() > 0) zcgs = true;
                }

                // The table must have rows when QZ01020159 is 是 and must have none otherwise,
                // which includes the case where QZ01020159 is absent.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020159" && c.Value == "是") > 0)
                {
                    CheckSjxSfwk("QZ01020205", dataList, columnCodeList, true);

                    if (!zcgs)
                    {
                        sb.AppendLine("当{QZ01020159}的值为是时，数据表【专业工程暂估价列表（QZ01020061）】内容不可为空。");
                    }
                }
                else
                {
                    if (zcgs)
                    {
                        sb.AppendLine("当{QZ01020159}的值为否时，数据表【专业工程暂估价列表（QZ01020061）】内容需为空。");
                    }
                }

                //当评标办法=综合评估法时，表单的检测必须依次为：
                //【评标办法编号（QZ01030109）】=QP02
                //【评标办法名称（QZ01030111）】=综合评估法
                //【评标办法版本号（QZ01030110）】=2025版V2
                //当评标办法=澄清低价法时，表单的检测必须依次为：
                //【评标办法编号（QZ01030109）】=QP01
                //【评标办法名称（QZ01030111）】=澄清低价法
                //【评标办法版本号（QZ01030110）】=2024版V1

                var pbbfbh = "";

                // The method is taken from which sub-form is present: QP01 if any item coded
                // QP010001 exists, otherwise QP02 if QP020001 exists. QP01 wins when both exist,
                // and pbbfbh stays empty when neither does.
                if (dataList.Any(c => c.Name == "数据项子目"
                                && c.Attribute("数据项代码").Value == "QP010001"))
                    pbbfbh = "QP01";
                else if (dataList.Any(c => c.Name == "数据项子目"
                                && c.Attribute("数据项代码").Value == "QP020001"))
                    pbbfbh = "QP02";

                var qzb_pbbf_Code = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                && c.Attribute("数据项代码").Value == "QZ01030109");
                // With pbbfbh empty, any non-empty QZ01030109 value is reported. An absent
                // QZ01030109 is never reported.
                if (qzb_pbbf_Code != null && qzb_pbbf_Code.Value != pbbfbh)
                {
                    sb.AppendLine($"数据项【评标办法编号（QZ01030109）】的值（{qzb_pbbf_Code.Value}）应与{{QZ01030108}}中定义的评标办法保持一致（{pbbfbh}）。");
                }

                var qzb_pbbf_MC_Dic = new Dictionary<String, String>();
                qzb_pbbf_MC_Dic.Add("QP01", "澄清低价法");
                qzb_pbbf_MC_Dic.Add("QP02", "综合评估法");

                // The name and version checks run only for QP01 or QP02, because an empty pbbfbh
                // is not a key in either dictionary. An absent name or version item is skipped,
                // not reported.
                if (qzb_pbbf_MC_Dic.Keys.Contains(pbbfbh))
                {
                    var pbbfmc = qzb_pbbf_MC_Dic[pbbfbh];
                    var qzb_pbbf_MC = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QZ01030111");
                    if (qzb_pbbf_MC != null && qzb_pbbf_MC.Value != pbbfmc)
                    {
                        sb.AppendLine($"数据项【评标办法名称（QZ01030111）】的值（{qzb_pbbf_MC.Value}）应与{{QZ01030108}}中定义的评标办法保持一致（{pbbfmc}）。");
                    }
                }

                var qzb_pbbf_VERSION_Dic = new Dictionary<String, String>();
                qzb_pbbf_VERSION_Dic.Add("QP01", "2024版V1");
                qzb_pbbf_VERSION_Dic.Add("QP02", "2025版V2");

                if (qzb_pbbf_VERSION_Dic.Keys.Contains(pbbfbh))
                {
                    var pbbfbbh = qzb_pbbf_VERSION_Dic[pbbfbh];
                    var qzb_pbbf_VERSION = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QZ01030110");
                    if (qzb_pbbf_VERSION != null && qzb_pbbf_VERSION.Value != pbbfbbh)
                    {
                        sb.AppendLine($"数据项【评标办法版本号（QZ01030110）】的值（{qzb_pbbf_VERSION.Value}）应与{{QZ01030108}}中定义的评标办法保持一致（{pbbfbbh}）。");
                    }
                }

                // This branch goes by the name text in QZ01030111, not by pbbfbh. A missing or
                // different name therefore takes the else path and checks both QZ01010033 and
                // QZ01030118.
                if (dataList.Count(c => c.Name == "数据项子目"
                 && c.Attribute("数据项代码").Value == "QZ01030111" && c.Value == "澄清低价法") > 0)
                {
                    CheckSjxSfwk("QZ01010148", dataList, columnCodeList, true);
                }
                else
                {
                    CheckSjxSfwk("QZ01010033", dataList, columnCodeList, true);
                    CheckSjxSfwk("QZ01030118", dataList, columnCodeList, true);
                }

                //当评标办法=综合评估法时，针对详细评审标准子目表中的以下数据项进行逻辑校验：
                //1、校验规则1：当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【项目管理组织方案（如无写“此评分子集不考虑”）】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                //2、校验规则2：当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【勘察建议（如无写“此评分子集不考虑”）】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                //3、校验规则3：当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【设计建议（完成方案设计后招标）（如无写“0”）】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                //4、当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【设计建议（完成初步设计后招标）（如无写“0”）】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                //5、当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【施工方案】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                //6、当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【采购方案（如无写“此评分子集不考虑”）】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                //7、当【项目管理和施工组织设计方案编写的质量（QP02001002）】的值为【商务（如无写“此评分子集不考虑”）】时，【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%。
                if (pbbfbh == "QP02")
                {
                    // StartsWith lets QZ01020163 carry extra text after the prefix. The two
                    // prefixes are tested separately, so each one triggers its own check.
                    if (dataList.Count(c => c.Name == "数据项子目"
                                      && c.Attribute("数据项代码").Value == "QZ01020163" && c.Value.StartsWith("完成方案设计后招标")) > 0)
                    {
                        CheckSjxSfwk("QP020004", dataList, columnCodeList, true);
                    }

                    if (dataList.Count(c => c.Name == "数据项子目"
                                      && c.Attribute("数据项代码").Value == "QZ01020163" && c.Value.StartsWith("完成初步设计后招标")) > 0)
                    {
                        CheckSjxSfwk("QP020005", dataList, columnCodeList, true);
                    }

                    // Exactly one of QP020014 and QP020013 is checked, depending on whether
                    // QP020012 holds this exact text.
                    if (dataList.Count(c => c.Name == "数据项子目"
                                      && c.Attribute("数据项代码").Value == "QP020012" && c.Value == "高于评标基准价每1%扣分，低于评标基准价的得0分") > 0)
                    {
                        CheckSjxSfwk("QP020014", dataList, columnCodeList, true);
                    }
                    else
                    {
                        CheckSjxSfwk("QP020013", dataList, columnCodeList, true);
                    }

                    // dec_fz_ip totals every upper limit in the QP020010 table. The seven
                    // dec_fs_*_ip fields total the same limits per scoring category and are
                    // matched to QP020002 through QP020008 further down.
                    var dec_fz_ip = 0M;
                    var dec_FZXX_QP02001004 = default(Decimal?);
                    var dec_FZSX_QP02001005 = default(Decimal?);

                    var dec_fs_xm_ip = 0M;
                    var dec_fs_zb_ip = 0M;
                    var dec_fs_zz_ip = 0M;
                    var dec_fs_add_ip = 0M;
                    var dec_fs_and_ip = 0M;
                    var dec_fs_arg_ip = 0M;
                    var dec_fs_bdh_ip = 0M;

                    var str_fsmc = "";
                    var sjhzbs = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QP020010").ToList();
                    foreach (var sjhzb in sjhzbs)
                    {
                        if (sjhzb.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var hjhzb in sjhzb.Elements("数据行子目"))
                            {
                                str_fsmc = "";
                                // str_fsmc is reset for each row. A row whose name matches no
                                // category prefix therefore adds its upper limit only to
                                // dec_fz_ip.
                                var rColumn = hjhzb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QP02001002");
                                if (rColumn != null && !string.IsNullOrEmpty(rColumn.Value)) str_fsmc = rColumn.Value;

                                //单独的值
                                var dec_fz = 0M;
                                // The upper limit starts each row at 0, not null. A missing or
                                // empty QP02001005 counts as 0, and HasValue is always true in the
                                // check below.
                                dec_FZSX_QP02001005 = dec_fz;
                                rColumn = hjhzb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QP02001005");
                                if (rColumn != null && !string.IsNullOrEmpty(rColumn.Value))
                                {
                                    //合计
                                    dec_FZSX_QP02001005 = decimal.Parse(rColumn.Value);
                                    // Categories are matched by prefix in this order. The two 设计建议
                                    // prefixes differ in their bracketed text, so each row lands
                                    // in at most one category total. A non-numeric upper limit
                                    // makes decimal.Parse throw.
                                    if (str_fsmc.StartsWith("项目管理组织方案")) dec_fs_xm_ip += dec_FZSX_QP02001005.Value;
                                    else if (str_fsmc.StartsWith("勘察建议")) dec_fs_zb_ip += dec_FZSX_QP02001005.Value;
                                    else if (str_fsmc.StartsWith("设计建议（完成方案设计后招标）")) dec_fs_zz_ip += dec_FZSX_QP02001005.Value;
                                    else if (str_fsmc.StartsWith("设计建议（完成初步设计后招标）")) dec_fs_add_ip += dec_FZSX_QP02001005.Value;
                                    else if (str_fsmc.StartsWith("施工方案")) dec_fs_and_ip += dec_FZSX_QP02001005.Value;
                                    else if (str_fsmc.StartsWith("采购方案")) dec_fs_arg_ip += dec_FZSX_QP02001005.Value;
                                    else if (str_fsmc.StartsWith("商务")) dec_fs_bdh_ip += dec_FZSX_QP02001005.Value;
                                }

                                // The lower limit is reset to null for each row, so a row without
                                // QP02001004 skips the range check.
                                dec_FZXX_QP02001004 = null;
                                rColumn = hjhzb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QP02001004");
                                if (rColumn != null && !string.IsNullOrEmpty(rColumn.Value)) dec_FZXX_QP02001004 = decimal.Parse(rColumn.Value);

                                if (dec_FZSX_QP02001005.HasValue && dec_FZXX_QP02001004.HasValue)
                                {
                                    // A row passes when upper × 0.5 ≤ lower ≤ upper. Example: an
                                    // upper limit of 10 allows a lower limit from 5 to 10, while 4
                                    // or 11 appends the message. The message is added once per
                                    // failing row.
                                    if (dec_FZXX_QP02001004 > dec_FZSX_QP02001005 || dec_FZXX_QP02001004 < dec_FZSX_QP02001005 * 0.5M)
                                    {
                                        sb.AppendLine("数据表【详细评审标准（QP020010）】中数据列【分值下限（QP02001004）】的值不得低于【分值上限（QP02001005）】的50%");
                                    }
                                }

                                dec_fz_ip += dec_FZSX_QP02001005.Value;
                            }
                        }
                    }


                    // dec_xh sums QP020002 to QP020007 for the 100-point test. The business item
                    // QP020008 is read into dec_bdh but joins dec_xh only after that test.
                    var dec_xh = 0M;
                    var dec_xm = 0M;
                    var dec_zb = 0M;
                    var dec_zz = 0M;
                    var dec_add = 0M;
                    var dec_and = 0M;
                    var dec_arg = 0M;
                    var dec_bdh = 0M;

                    //这是单个的
                    var QP020002 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020002");
                    // Missing or empty items leave their value at 0. Non-numeric text makes
                    // decimal.Parse throw.
                    if (QP020002 != null && !string.IsNullOrEmpty(QP020002.Value))
                    {
                        dec_xm = decimal.Parse(QP020002.Value);
                        dec_xh += dec_xm;
                    }

                    var QP020003 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020003");
                    if (QP020003 != null && !string.IsNullOrEmpty(QP020003.Value))
                    {
                        dec_zb = decimal.Parse(QP020003.Value);
                        dec_xh += dec_zb;
                    }

                    var QP020004 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020004");
                    if (QP020004 != null && !string.IsNullOrEmpty(QP020004.Value))
                    {
                        dec_zz = decimal.Parse(QP020004.Value);
                        dec_xh += dec_zz;
                    }

                    var QP020005 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020005");
                    if (QP020005 != null && !string.IsNullOrEmpty(QP020005.Value))
                    {
                        dec_add = decimal.Parse(QP020005.Value);
                        dec_xh += dec_add;
                    }

                    var QP020006 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020006");
                    if (QP020006 != null && !string.IsNullOrEmpty(QP020006.Value))
                    {
                        dec_and = decimal.Parse(QP020006.Value);
                        dec_xh += dec_and;
                    }

                    var QP020007 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020007");
                    if (QP020007 != null && !string.IsNullOrEmpty(QP020007.Value))
                    {
                        dec_arg = decimal.Parse(QP020007.Value);
                        dec_xh += dec_arg;
                    }
                    var QP020008 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QP020008");
                    if (QP020008 != null && !string.IsNullOrEmpty(QP020008.Value))
                    {
                        dec_bdh = decimal.Parse(QP020008.Value);
                    }

                    // Example: QP020002 through QP020007 of 20, 0, 10, 0, 50 and 20 total 100 and
                    // pass.
                    if (dec_xh != 100)
                    {
                        sb.AppendLine($"【项目管理组织方案满分分值（QP020002）】【勘察建议（如有）满分分值（QP020003）】【设计建议（完成方案设计后招标）满分分值（QP020004）】【设计建议（完成初步设计后招标）满分分值（QP020005）】【施工方案满分分值（QP020006）】【采购方案（如有）满分分值（QP020007）】的合计值（{dec_xh}）应等于100");
                    }

                    // Each category's summed table upper limits must equal its own item. A
                    // category with no rows and no item compares 0 with 0 and passes.
                    if (dec_xm != dec_fs_xm_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中项目管理组织方案的分值上限合计值（{dec_fs_xm_ip}）应与{{QP020002}}（{dec_xm}）一致");
                    if (dec_zb != dec_fs_zb_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中勘察建议（如有）的分值上限合计值（{dec_fs_zb_ip}）应与{{QP020003}}（{dec_zb}）一致");
                    if (dec_zz != dec_fs_zz_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中设计建议（完成方案设计后招标）的分值上限合计值（{dec_fs_zz_ip}）应与{{QP020004}}（{dec_zz}）一致");
                    if (dec_add != dec_fs_add_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中设计建议（完成初步设计后招标）的分值上限合计值（{dec_fs_add_ip}）应与{{QP020005}}（{dec_add}）一致");
                    if (dec_and != dec_fs_and_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中施工方案的分值上限合计值（{dec_fs_and_ip}）应与{{QP020006}}（{dec_and}）一致");
                    if (dec_arg != dec_fs_arg_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中采购方案的分值上限合计值（{dec_fs_arg_ip}）应与{{QP020007}}（{dec_arg}）一致");
                    if (dec_bdh != dec_fs_bdh_ip) sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】中商务的分值上限合计值（{dec_fs_bdh_ip}）应与{{QP020008}}（{dec_bdh}）一致");

                    // The total now includes QP020008. With the example above and a QP020008 of
                    // 20, the table's upper limits must sum to 120.
                    dec_xh += dec_bdh;
                    if (dec_fz_ip != dec_xh)
                    {
                        sb.AppendLine($"数据表【详细评审标准（QP020010）】中数据列【分值上限（QP02001005）】合计值（{dec_fz_ip}）应与{{QP020002}}{{QP020003}}{{QP020004}}{{QP020005}}{{QP020006}}{{QP020007}}{{QP020008}}的合计值（{dec_xh}）一致");
                    }

                }

                #endregion
            }
            else if (packInfo.PackageType == WjType.QTB)
            {
                #region V1.6.11.3.1特殊检测项目

                //{QT01150038}、{QT01150039}与{QT01150042}合价的和需等于{QT01150030}
                if (packInfo.TbwjlType == EnumClass.TbwjType.商务标 || packInfo.TbwjlType == EnumClass.TbwjType.投标文件)
                {
                    // The total and its three parts default to 0 when absent or empty, so a file
                    // lacking all four items passes.
                    var dec_tbga_qt01150030_ip = 0M;
                    var dec_tbga_qt01150030 = 0M;
                    var tbga_QT01150030 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QT01150030");
                    if (tbga_QT01150030 != null && !string.IsNullOrEmpty(tbga_QT01150030.Value))
                        dec_tbga_qt01150030 = decimal.Parse(tbga_QT01150030.Value);

                    var tbga_QT01150038 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QT01150038");
                    if (tbga_QT01150038 != null && !string.IsNullOrEmpty(tbga_QT01150038.Value))
                        dec_tbga_qt01150030_ip += decimal.Parse(tbga_QT01150038.Value);

                    var tbga_QT01150039 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                    && c.Attribute("数据项代码").Value == "QT01150039");
                    if (tbga_QT01150039 != null && !string.IsNullOrEmpty(tbga_QT01150039.Value))
                        dec_tbga_qt01150030_ip += decimal.Parse(tbga_QT01150039.Value);

                    var tbga_QT01150042 = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                                   && c.Attribute("数据项代码").Value == "QT01150042");
                    if (tbga_QT01150042 != null && !string.IsNullOrEmpty(tbga_QT01150042.Value))
                        dec_tbga_qt01150030_ip += decimal.Parse(tbga_QT01150042.Value);

                    if (dec_tbga_qt01150030 != dec_tbga_qt01150030_ip)
                    {
                        // Only the code is recorded here. Its message text is produced by the
                        // final loop.
                        columnCodeList.Add("QT01150030");
                    }
                }
                //{QT01020008}需为{QT01020009}的大写形式之一
                if (packInfo.TbwjlType == EnumClass.TbwjType.技术标 || packInfo.TbwjlType == EnumClass.TbwjType.投标文件)
                {
                    var dec_gczyszzzj = 0M;
                    var gczyszzzj = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01020009");
                    if (gczyszzzj != null && !string.IsNullOrEmpty(gczyszzzj.Value))
                        dec_gczyszzzj = decimal.Parse(gczyszzzj.Value);

                    var str_jxdj = "";
                    var jxdj = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01020008");
                    if (jxdj != null && !string.IsNullOrEmpty(jxdj.Value)) str_jxdj = jxdj.Value;

                    // The item is flagged when the result of GetUpperFromDecimal for the
                    // QT01020009 amount does not contain the QT01020008 text. An absent amount is
                    // treated as 0 and an absent text as empty. The Contains guard keeps the code
                    // from being added twice.
                    var bla = CheckHelper.GetUpperFromDecimal(dec_gczyszzzj);
                    if (!bla.Contains(str_jxdj))
                    {
                        if (!columnCodeList.Contains("QT01020008")) columnCodeList.Add("QT01020008");
                    }
                }

                #endregion
            }

            // Distinct removes codes added more than once, for example by several CheckSjxSfwk
            // calls, so each code is reported once.
            if (columnCodeList.Count > 0)
            {
                columnCodeList = columnCodeList.Distinct().ToList();
            }

            ValidateConfig vaidateConfigBM = validateConfig;
            ValidateData.Data columnValidateDataBM = null;
            string BMmessage = "";
            foreach (var columnCodeBM in columnCodeList)
            {
                // Codes starting with QP belong to the evaluation-method form and are looked up in
                // validateConfig_Pbbf. Every other code uses validateConfig, and the choice is
                // made anew for each code.
                if (!string.IsNullOrEmpty(columnCodeBM) && columnCodeBM.StartsWith("QP")) vaidateConfigBM = validateConfig_Pbbf;
                else vaidateConfigBM = validateConfig;

                // A non-empty out message is appended, and a non-null result is formatted by
                // GetCheckDataInfo using the chosen config's EnumDataList. Both can happen for the
                // same code.
                columnValidateDataBM = CheckHelper.GetColumnValidateData(columnCodeBM, vaidateConfigBM, out BMmessage);
                if (!string.IsNullOrEmpty(BMmessage))
                {
                    sb.AppendLine(BMmessage);
                }

                if (columnValidateDataBM != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(columnValidateDataBM, vaidateConfigBM.EnumDataList, "2", true, null));
            }

            return sb.ToString();
        }
    }
}
