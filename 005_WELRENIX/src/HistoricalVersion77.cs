/*
 * Upgrades a SQL Server database for one version step by sending T‑SQL batches through a shared
 * Install helper. TableStructure adds missing columns and a table, TableData backfills remarks,
 * seeds price-set and product rows and runs key and serialization steps, and TableChuOldData
 * switches off one print-style entry. These three log any exception, return false, and otherwise
 * return whether running versionScript affected rows. Belrator_BluetoothPrintStyle runs a SQL file
 * from the working directory and returns true whatever happens.
 */
using ClassLibraryMD;
using DBUtility;
using System;

namespace WELRENIX
{
    public  class HistoricalVersion77
    {
        /// <summary>
        /// Every SQL statement of this class goes through this one instance, and TableData also
        /// passes it this object.
        /// </summary>
        Install ins = new Install();

        /// <summary>
        /// Sent to ins.ExecuteSql as the last step of TableStructure, TableData and
        /// TableChuOldData, so their true result depends on this string affecting at least one row.
        /// </summary>
        string versionScript = "Older Version";

        public HistoricalVersion77()
        {
        }

        /// <summary>
        /// Each ALTER is guarded by COL_LENGTH(...) is null and the CREATE TABLE by a sysobjects
        /// lookup, so running this again skips parts that already exist.
        /// </summary>
        public bool TableStructure(string editionName)
        {
            try
            {
                // The leading UPDATE fills only rows where both StateCode and the key are null. It
                // copies the key of whichever row top(1) returns, since no ORDER BY is given.
                string sql = @"update [dbo].[solradex_postgraduate_basemd] set  Solradex_SaleEnterpriseKey=(select top(1) Solradex_SaleEnterpriseKey from solradex_postgraduate_basemd) where StateCode is null
 and Solradex_SaleEnterpriseKey is null;
--改客户表
 if COL_LENGTH('dbo.Solradex_Client_md ','F_Email_AC')  is null                                                              
 ALTER TABLE [dbo].[Solradex_Client_md ] ADD F_Email_AC nvarchar(50) 
 if COL_LENGTH('dbo.Solradex_Enterprise_md ','PInPriceDigits')  is  null                                                
 and Solradex_SaleEnterpriseKey=(select top(1) Solradex_SaleEnterpriseKey from solradex_postgraduate_basemd)
  ALTER TABLE [dbo].[Solradex_Enterprise_md ] ADD PurchaseInPriceDigits int not null default 6
--pos单据结账添加优惠总额
 if COL_LENGTH('dbo.bd_cloud_pandiandan ','F_PeFavorablePrice')  is null                                               
 ALTER TABLE [dbo].[bd_cloud_pandiandan ] ADD F_PeFavorablePrice decimal(20,6)                                         
if COL_LENGTH('dbo.bd_cloud_pandiandan_aud ','F_PeFavorablePrice')  is null                                            
ALTER TABLE [dbo].[bd_cloud_pandiandan_aud ] ADD F_PeFavorablePrice decimal(20,6)                                      
if COL_LENGTH('dbo.bd_cloud_xiaoshoudan','F_PeFavorablePrice')  is  NULL                                               
ALTER TABLE [dbo].[bd_cloud_xiaoshoudan] ADD F_PeFavorablePrice decimal(20,6)                                          
if COL_LENGTH('dbo.bd_cloud_xiaoshoudan_aud','F_PeFavorablePrice')  is  NULL                                           
ALTER TABLE [dbo].[bd_cloud_xiaoshoudan_aud] ADD F_PeFavorablePrice decimal(20,6)  
--PreBuyTab单据添加客户券标记product 预购转单据 折扣配置 pos操作及断网管理详细信息表
 if not exists(select * from sysobjects where name='solradex_bd_FavorablePriceSet')                                       
 BEGIN
CREATE TABLE [dbo].[solradex_bd_FavorablePriceSet](
 [Flag] [int] IDENTITY(1,1) NOT NULL,
 [PartsName] nvarchar(200) ,
 [PartsId] [int] NULL,
 [CreateTime] [datetime] NOT NULL,
[CreateUserId] [int] NULL,
 [LastModifyTime] [datetime] NULL,
 [LastModifyUserId] [datetime] NULL,
 [Remark] nvarchar(500) null,
 [UpdateVersion] [int] NULL,
 [Solradex_SaleEnterpriseKey] [nvarchar](100) NULL,
[ProductQrt] [int],
 CONSTRAINT [PK_FavorablePriceSet] PRIMARY KEY CLUSTERED 
(
 [Flag] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
 END";

                // The row count is ignored here; a SQL error goes to the catch, is logged and returns false.
                ins.ExecuteSql(sql);
            }
            catch (Exception dex)
            {
                // Logs the full exception text with two leading spaces. Nothing is rolled back
                // here, so statements of the batch that ran before the error stay applied.
                LogFile.WriteLine("  " + dex.ToString());
                return false;
            }
            // The version script runs only when the upgrade batch above succeeded; the method's
            // result then reflects whether this final statement affected rows.
            return ins.ExecuteSql(versionScript) > 0;
        }
       
        /// <summary>
        /// Builds one large batch from fixed strings, with the first statement chosen by
        /// EditionName, runs it, then calls the key and serialization steps on ins. An exception
        /// anywhere is logged and gives false.
        /// </summary>
        public bool TableData(string EditionName)
        {
            try
            {
                 // Runs before any SQL in this method. An exception from it skips the whole batch
                 // through the catch below.
                 bool isexist= ins.Solradex_Postgraduate_basemd(this, EditionName);

                string upateDetail="";

                // Matches only when the enum description starts EditionName. For a description D,
                // "D-Pro" gives IndexOf 0 and takes this branch, while "Pro-D" (index 4) or a name
                // without D (-1) takes the purchase-detail branch.
                if(EditionName.IndexOf(GetEditionName.GetEnumDesc(GetEditionName.EditionName.MagicBox_Multimedia_SaleEnterpriseKey))==0){

                    // Copies F_Maker into F_Remark for SaleCM rows that have a maker but no remark
                    // yet, so rows with a remark are kept.
                    upateDetail="UPDATE Solradex_SaleCM SET F_Remark=Solradex_SaleCM.F_Maker where  Solradex_SaleCM.F_Remark is null  and Solradex_SaleCM.F_Maker is not  null  ";
                    }
                    else{
                        // Fills empty F_Remarks of purchase-in detail rows with the first 500
                        // characters of F_Maker from the header whose F_PurchaseInNO and
                        // enterprise key match the detail. The repeated subquery in the WHERE
                        // leaves rows alone when that header has no maker.
                        upateDetail="update Solradex_PurchaseInDetailPD set F_Remarks=left((select top(1) " +
                        "F_Maker from Solradex_PurchaseInPD  where Solradex_PurchaseInPD.F_PurchaseInN" +
                            "O=Solradex_PurchaseInDetailPD.f_purchaseinid and Solradex_PurchaseInPD.Solradex_Saleen" +
                            "terpriseKey=Solradex_PurchaseInDetailPD.Solradex_SaleEnterpriseKey),500) where F_Re" +
                            "marks  is null and f_purchaseinid is not null and (select top(1) F_Maker  " +
                            "from Solradex_PurchaseInPD  where Solradex_PurchaseInPD.F_PurchaseInNO=Solradex_Purcha" +
                            "seInDetailPD.f_purchaseinid and Solradex_PurchaseInPD.Solradex_SaleEnterprise" +
                            "Key=Solradex_PurchaseInDetailPD.Solradex_SaleEnterpriseKey) is not null";
                             }

                // First part of an IF/BEGIN block; the matching END is updateOldprice3, and both
                // statements inside run only when solradex_bd_CustomerPrice has no rows.
                string updateOldprice1 = @"if not exists ( select *from solradex_bd_CustomerPrice)
                                begin 
                                update solradex_bd_CustomerPrice set Solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_PLACEHOLDER'";

                // The *1, *2 and *3 strings of each group open and close one IF ... BEGIN ... END
                // block only when joined in this order, so they must stay adjacent in lastupate.
                string updateOldprice2 = @"update solradex_bd_CustomerPrice set Solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_PLACEHOLDER'";
                string updateOldprice3 = @"end";

                // Same three-part IF/BEGIN/END layout as the price group, applied to the client
                // category table's SaleEnterpriseKey.
                string updateOldhyzsyh1 = @"if not exists(select * from solradex_bd_solradex_client_category)
                                    begin
                                    update solradex_bd_solradex_client_category set SaleEnterpriseKey='SALE_ENTERPRISE_KEY_PLACEHOLDER'";
                string updateOldhyzsyh2 = @"update solradex_bd_solradex_client_category set SaleEnterpriseKey='SALE_ENTERPRISE_KEY_PLACEHOLDER'";
                string updateOldhyzsyh3 = @"end";

                // Same three-part layout again, setting ColdChain and FEFO to 'False' on the
                // manage-system table.
                string updateOldIsoMod1 = @"if not exists (select * from solradex_postgraduate_managesystem)
BEGIN
update solradex_postgraduate_managesystem set ColdChain='False',FEFO='False'";

                string updateOldIsoMod2 = @"update solradex_postgraduate_managesystem set ColdChain='False',FEFO='False'";

                string updateOldIsoMod3 = @"end";

                // Inserts a product row with barcode 'solradexBill', empty text fields and 0 for
                // both flags. It runs only if no 'solradexBill' row exists and no 'solradexSale'
                // row exists for the first enterprise key.
                string Solradex_drug_information_md = @"if NOT exists (SELECT *FROM Solradex_drug_information where BarCode='solradexSale' and solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_1') and NOT exists (SELECT *FROM Solradex_drug_information where BarCode='solradexBill')
INSERT INTO Solradex_drug_information(BarCode,Dosage,ApprovalNumber,DrugName,GenericName,InstructionsforUse,BrandName,OldProductName,Shcc,InstructionsforPregnantAndLactatingWomen,Shz,InstructionsForChildren,Takingpolicy,gdqybz,Shflg,Shxh,Zfpzhgg,sjhgzct,SaleRecipeIdentifying,UncommonDrugTag)VALUES('solradexBill','','','售后成本调整','','','','','','','','','','','','','','',0,0)";

                 string Solradex_drug_information_md1 = @"if NOT exists (SELECT *FROM Solradex_drug_information where BarCode='solradexInitial' and solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_1')
INSERT INTO Solradex_drug_information(BarCode,Dosage,ApprovalNumber,DrugName,GenericName,InstructionsforUse,BrandName,OldProductName,Shcc,InstructionsforPregnantAndLactatingWomen,Shz,InstructionsForChildren,Takingpolicy,gdqybz,Shflg,Shxh,Zfpzhgg,sjhgzct,SaleRecipeIdentifying,UncommonDrugTag)VALUES('solradexInitial','','','期初','','','','','','','','','','','','','','',0,0)";

                // The statements from here to md5 use the same shape: for the second and third
                // keys, each inserts a 'solradexSale' or 'solradexInitial' row when that barcode
                // is not found for the key.
                string Solradex_drug_information_md2 = @"if NOT exists (SELECT *FROM Solradex_drug_information where BarCode='solradexSale' and solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_2')
INSERT INTO Solradex_drug_information(BarCode,Dosage,ApprovalNumber,DrugName,GenericName,InstructionsforUse,BrandName,OldProductName,Shcc,InstructionsforPregnantAndLactatingWomen,Shz,InstructionsForChildren,Takingpolicy,gdqybz,Shflg,Shxh,Zfpzhgg,sjhgzct,SaleRecipeIdentifying,UncommonDrugTag)VALUES('solradexSale','','','售后成本调整','','','','','','','','','','','','','','',0,0)";

                string Solradex_drug_information_md3=@"if NOT exists (SELECT *FROM Solradex_drug_information where BarCode='solradexInitial' and solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_2')
INSERT INTO Solradex_drug_information(BarCode,Dosage,ApprovalNumber,DrugName,GenericName,InstructionsforUse,BrandName,OldProductName,Shcc,InstructionsforPregnantAndLactatingWomen,Shz,InstructionsForChildren,Takingpolicy,gdqybz,Shflg,Shxh,Zfpzhgg,sjhgzct,SaleRecipeIdentifying,UncommonDrugTag)VALUES('solradexInitial','','','期初','','','','','','','','','','','','','','',0,0)";

                string Solradex_drug_information_md4 = @"if  NOT exists (SELECT * FROM Solradex_drug_information where BarCode='solradexSale' and solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_3') 
INSERT INTO Solradex_drug_information(BarCode,Dosage,ApprovalNumber,DrugName,GenericName,InstructionsforUse,BrandName,OldProductName,Shcc,InstructionsforPregnantAndLactatingWomen,Shz,InstructionsForChildren,Takingpolicy,gdqybz,Shflg,Shxh,Zfpzhgg,sjhgzct,SaleRecipeIdentifying,UncommonDrugTag)VALUES('solradexSale','','','售后成本调整','','','','','','','','','','','','','','',0,0)";

                string Solradex_drug_information_md5 = @"if  NOT exists (SELECT * FROM Solradex_drug_information where BarCode='solradexInitial' and solradex_SaleEnterpriseKey='SALE_ENTERPRISE_KEY_3') 
INSERT INTO Solradex_drug_information(BarCode,Dosage,ApprovalNumber,DrugName,GenericName,InstructionsforUse,BrandName,OldProductName,Shcc,InstructionsforPregnantAndLactatingWomen,Shz,InstructionsForChildren,Takingpolicy,gdqybz,Shflg,Shxh,Zfpzhgg,sjhgzct,SaleRecipeIdentifying,UncommonDrugTag)VALUES('solradexInitial','','','期初','','','','','','','','','','','','','','',0,0)";

                 // Joins every statement with CRLF into one batch. A T‑SQL IF without BEGIN
                 // governs only the next statement, so each exec of
                 // change_Solradex_PieceRateFormPriceSet runs only when its F_Type is missing. The
                 // checked types are 0 to 5, 7 and 9, so 6 and 8 are never checked.
                 string lastupate = upateDetail + "\r\n"
 + "if not exists (select top(1) SaleEnterpriseKey from Solradex_postgraduate_managesystem) " + "\r\n"
 + "update Solradex_postgraduate_managesystem set ColdChain='False',FEFO='False'" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=0)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=1)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=2)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=3)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=4)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=5)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=7)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 + "if not exists(select * from Solradex_PieceRateFormPriceSet where F_Type=9)" + "\r\n"
 + "exec dbo.change_Solradex_PieceRateFormPriceSet" + "\r\n"
 +updateOldprice1 +"\r\n"
+updateOldprice2 +"\r\n"
 +updateOldprice3+"\r\n"
 +updateOldhyzsyh1 +"\r\n"
+updateOldhyzsyh2 +"\r\n"
 +updateOldhyzsyh3+"\r\n"
 +updateOldIsoMod1 +"\r\n"
 +updateOldIsoMod2 +"\r\n"
 +updateOldIsoMod3 + "\r\n" +Solradex_drug_information_md+ "\r\n" +Solradex_drug_information_md1 + "\r\n"
 + Solradex_drug_information_md2 + "\r\n"+Solradex_drug_information_md3+ "\r\n"+Solradex_drug_information_md4 + "\r\n" +Solradex_drug_information_md5 ;
               
                // The affected-row count is ignored. A SQL error throws into the catch, which
                // returns false.
                ins.ExecuteSql(lastupate);

                // The same batch text and the edition name go to this step. A result of 0 or less
                // returns false before serialization and before versionScript runs.
                if (ins.Solradex_SaleEnterpriseKeyS(lastupate.ToString(), EditionName) <= 0)
                {
                    return false;
                }
                // Reached only when the key step returned a positive count. It gets this object,
                // and its result does not change what TableData returns.
                bool sad = ins.SerializeAndDeSerialize(this);

            }
            catch (Exception dex)
            {
                LogFile.WriteLine("  " + dex.ToString());
                return false;
            }
            // Runs only when no exception occurred and the key step succeeded.
            return ins.ExecuteSql(versionScript) > 0;

        }
        
        /// <summary>
        /// Runs one print-style update and the key step for the edition. Only an exception or the
        /// versionScript row count decides the result.
        /// </summary>
        public bool TableChuOldData(string EditionName)
        {
            try
            {
                // Sets FlagEable to 0 for every print-style row with this InAritcleName, across
                // all enterprises. Rerunning it changes nothing further.
                string str32 = @"update Cloud_BillPrintStyle_md set FlagEable=0 where InAritcleName='报价单号';";
                 ins.ExecuteSql(str32);
                 // Receives the same statement text and edition name as in TableData. The returned
                 // count is not checked here.
                 int exitNumberCou = ins.Solradex_SaleEnterpriseKeyS(str32.ToString(), EditionName);

            }
            catch (Exception dex)
            {
                LogFile.WriteLine("  " + dex.ToString());
                return false;
            }
            // Reached only when both calls above completed without an exception.
            return ins.ExecuteSql(versionScript) > 0;
        }

        /// <summary>
        /// Reads Belrator_BluetoothPrint.sql and runs its content as one batch. The file is looked
        /// up in Environment.CurrentDirectory, which is the process working directory and can
        /// differ from the executable's folder.
        /// </summary>
        public bool Belrator_BluetoothPrintStyle()
        {
            string line = "";
            string nnn = "";
            string str = "";

            try
            {

                // A missing file throws here, lands in the empty catch, and no SQL is sent.
                System.IO.StreamReader sr = new System.IO.StreamReader(Environment.CurrentDirectory .Trim() + @"\Belrator_BluetoothPrint.sql");

                // Reads until ReadLine returns null at end of file. Lines equal to "" are dropped,
                // but lines holding only spaces are kept, and each kept line ends with CRLF.
                while (line != null)
                {
                    line = sr.ReadLine();
                    if (line != null)
                    {
                        if (line != "")
                        {
                            nnn = nnn + line + "\r\n";
                        }
                    }
                }
                sr.Close();

                str = nnn.ToString();

                // A file that is empty or only whitespace sends no SQL. Otherwise the whole text
                // goes to ExecuteSql at once, and its row count is not used.
                if (!string.IsNullOrEmpty(str.Trim()))
                {
                    int ddww = ins.ExecuteSql(str);
                }

            }
            catch { }

            // Returns true even when the file is missing or the SQL fails, because the catch above
            // discards every exception.
            return true;
        }
    }
}
