/*
 * Runs the article search behind the query window. GetVK02 turns the five filter values of a UI
 * row into a single Oracle SELECT over article, colour, customer-article and staff tables and
 * sends it through Connect2Proxy. It then names the first result table WASTAMM and re-decodes its
 * text columns. BuildRENVAREXData is the entry point the window calls and only wraps GetVK02. Both
 * methods catch and log every exception, so on failure the caller gets an empty DataSet instead of
 * an error.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Data.OracleClient;
using System.Collections.Generic;
using ReflectionStudio.Core.Events;

namespace WPFExcelReport
{
    public  class RENVAREXData : BaseFunction
    {
        public RENVAREXData()
            : base()
        {



        }

        public RENVAREXData(Dictionary<string, object> DicGlobalPara)
            : base(DicGlobalPara)
        {

        }

        public DataSet GetVK02(DataRow dwUI)
        {
            DataSet setAB;
            DataSet setRetr = new DataSet();

            string tablename = "WASTAMM";
            // Single quotes are doubled because each value is spliced into the SQL text inside a
            // string literal. For example, AB'C becomes AB''C, which Oracle reads back as AB'C.
            string strSTAFF = dwUI["STAFF"].ToString().Trim().Replace("'", "''");
            string strCOLL = dwUI["COLL"].ToString().Trim().Replace("'", "''");
            string strARTICLE = dwUI["ARTICLE"].ToString().Trim().Replace("'", "''");
            string strCUSTOMER = dwUI["CUSTOMER"].ToString().Trim().Replace("'", "''");
            string strDESCR = dwUI["DESCR"].ToString().Trim().Replace("'", "''");

            try
            {
                // A new command is created on each call, replacing whatever the field held before.
                orlReadCommand = OracleDB.CreateCommand();

                // The inner SELECT builds every aliased column and applies the article, staff and
                // collection filters. DESCR and CUSTOMER are filtered in the outer SELECT because
                // an alias cannot be used in the WHERE clause of the SELECT that defines it. A
                // placeholder test such as 'AAAAA' = 'AAAAA' is true when the window sent the
                // placeholder, which switches that filter off. The (+) outer joins keep colours
                // that have no customer-article row, leaving CUSTOMER null; such rows pass only
                // while the customer placeholder is in effect. Columns scaled by 0.01 turn a
                // stored 15000 into 150.
                orlReadCommand.CommandText =
                       @" SELECT * FROM (select VAAKOLL AS COLLECTION,VAAART AS ARTICLE,VAAKURZBEZ AS BEZ,  "
                        + @" nvl(d.yarn,VAABEZ) AS DESCR,VAABRTVON*0.01 AS VALIDWID,  VAABRTBIS*0.01 AS WIDTH,VAAGEWVON*0.01 AS GSQM,  "
                        + @" TRIM(VAAMEGEW)||'/'||TRIM(VAAMENGEH) AS GS,  VAAPRGR AS PRDGRP,(select substr(sddaten,2,20)  "
                        + @" from sddat where sdsa = '0196' and substr(sdkey,24,1)='V'  and substr(sddaten,1,1)='A' "
                        + @" and substr(sdkey,3,3) = VAAPRGR ) as PRDNAME,  VAAARTGRP AS ARTGRP,(select substr(sddaten,2,20)  "
                        + @" from sddat where sdsa = '0178' and substr(sdkey,24,1)='V'  and substr(sddaten,1,1)='A' "
                        + @" and substr(sdkey,3,3) = VAAARTGRP ) as ARTNAME,  VAATAX AS LABEL,(select substr(sddaten,2,20)  "
                        + @" from sddat where sdsa = '0568' and substr(sdkey,24,1)='V'  and substr(sddaten,1,1)='A' "
                        + @" and substr(sdkey,3,3) = VAATAX ) as LABELNAME,  VAABUSIMODE AS BRAND,(select substr(sddaten,2,20)  "
                        + @" from sddat where sdsa = '0597' and substr(sdkey,24,1)='V'  and substr(sddaten,1,1)='A' "
                        + @" and substr(sdkey,3,3) = VAABUSIMODE ) as BRANDNAME,  VAAALTERNAT AS STR,(select substr(sddaten,52,10)  "
                        + @" from sddat where sdsa = '0734' and substr(sddaten,1,1)='A'   and substr(sdkey,3,1) = VAAALTERNAT ) as STRNAME,  "
                        + @" to_number(DECODE(vaagesant1,'0','',vaagesant1))||trim(VAAGESBEZ1)  ||to_number(DECODE(vaagesant2,0,'',vaagesant2))||TRIM(VAAGESBEZ2) "
                        + @" ||to_number(DECODE(vaagesant3,0,'',vaagesant3))||TRIM(VAAGESBEZ3)  ||to_number(DECODE(vaagesant4,0,'',vaagesant4))||TRIM(VAAGESBEZ4) "
                        + @" ||to_number(DECODE(vaagesant5,0,'',vaagesant5))||TRIM(VAAGESBEZ5) as COMPOSITION, "
                        + @" TO_NUMBER(b.vaffarbe) AS COLOR,b.vafbeschich AS FINISH,(select substr(sddaten,2,20)  "
                        + @" from sddat where sdsa = '0275' and substr(sddaten,1,1)='A'   and substr(sdkey,3,3) = SUBSTR(B.vafbeschich,1,3) ) as FINISHING,  "
                        + @" A.VAANEUBEN,trim(h.hrnname) as STAFF,to_number(c.vakbkundnr) AS CUSTOMER, "
                        + @" (select nvl(trim(k.kdkname),trim(k.kdname1)) from kdstamm k where c.vakbmandant = k.kdmandant  "
                        + @" and c.vakbkundnr = k.kdkundnr) as CUNAME,  trim(c.vakbkdartnr) AS KDART,trim(c.vakbkdartbez) AS KDARTBEZ,  "
                        + @" trim(c.vakbkdfarbnr) AS KDARTCOLOR  from vaart a,vafarben b,vakdbez c,hrstamm h,  "
                        + @" (select TRIM(T1.TXTISIND) AS ART,TRIM(T2.TXTKTEXT) AS YARN  from txtind T1,TXTKON T2 where T1.txtitxtart = 'VAD'  "
                        + @" AND T1.TXTIMANDANT = T2.TXTKMANDANT AND T1.TXTIPIND = T2.TXTKPIND) d  where a.vaamandant = b.vafmandant "
                        + @" and a.vaakoll = b.vafkoll  and a.vaaart = b.vafart and b.vafmandant = c.vakbmandant(+)  and b.vafkoll = c.vakbkoll(+) "
                        + @" and b.vafart = c.vakbart(+)  and b.vaffarbe = c.vakbfarbe(+) and a.vaakoll||trim(a.vaaart) = d.art(+)  "
                        + @" and a.vaamandant = h.hrmandant and a.vaaneuben = h.hrbenid  and a.vaaart like '%"
                        + strARTICLE + @"%'  "
                        + @" AND (TRIM(A.VAANEUBEN) = '" + strSTAFF + @"'"
                        + @" OR '"+strSTAFF+@"' = 'AAAAAAAA' )  AND (TRIM(A.VAAKOLL) = '"+strCOLL+@"'"
                        + @" OR '"+strCOLL+ @"' = 'AAAAA' ))  WHERE DESCR LIKE '%"+strDESCR+@"%'  "
                        + @" AND (CUSTOMER = '"+strCUSTOMER+@"'"
                        + @" OR '"+strCUSTOMER+@"' = '00000000' )  ORDER BY ARTICLE,COLOR ";
                        

                setAB = Connect2Proxy(orlReadCommand);

                // Only the first returned table is used, and renaming it lets the window and the
                // report find it as WASTAMM. When no table comes back, the caller gets a DataSet
                // without one.
                if (setAB.Tables.Count > 0)
                {
                    setAB.Tables[0].TableName = tablename;

                    //Because the default mditadbase charset is ISO-8859-1,so we need transform
                    //when the data received in client app.
                    foreach (DataRow vk in setAB.Tables[tablename].Rows)
                    {
                        // Each listed column is trimmed and turned back into raw bytes with
                        // ISO-8859-1, which maps every character 0 to 255 to one byte. Those bytes
                        // are then decoded as GB2312, so a two-byte Chinese character that arrived
                        // as two Latin-1 characters becomes one character again. A DBNull value
                        // becomes an empty string through ToString. A column missing from the
                        // result makes the indexer throw, which ends the loop and leaves setRetr
                        // empty. The same three steps repeat for each column below.
                        byte[] GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["BEZ"].ToString().Trim());
                        string strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["BEZ"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["DESCR"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["DESCR"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["PRDNAME"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["PRDNAME"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["ARTNAME"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["ARTNAME"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["LABELNAME"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["LABELNAME"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["BRANDNAME"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["BRANDNAME"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["STRNAME"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["STRNAME"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["FINISHING"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["FINISHING"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["STAFF"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["STAFF"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["CUNAME"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["CUNAME"] = strTR;
                        
                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["KDART"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["KDART"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["KDARTBEZ"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["KDARTBEZ"] = strTR;

                        GBBuffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(vk["KDARTCOLOR"].ToString().Trim());
                        strTR = System.Text.Encoding.GetEncoding("gb2312").GetString(GBBuffer);
                        vk["KDARTCOLOR"] = strTR;
                    }

                }

                // The merge happens only after every row has been converted, so an exception
                // anywhere above returns the empty setRetr rather than partly converted rows.
                setRetr.Merge(setAB);

            }

            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }



            return setRetr;
        }

        /// <summary>
        /// Returns a new DataSet with GetVK02's tables merged into it. It is empty when the search
        /// failed, because GetVK02 already logged the error and returned an empty set.
        /// </summary>
        public DataSet BuildRENVAREXData(DataRow dwUI)
        {
            DataSet setResult = new DataSet();
            DataSet retr = new DataSet();
            try
            {
                retr = GetVK02(dwUI);
                setResult.Merge(retr);
                
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return setResult;
        }

    }
}
