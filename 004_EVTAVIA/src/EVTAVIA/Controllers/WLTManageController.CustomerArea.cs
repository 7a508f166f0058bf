/*
 * Sets the browse areas stored for one key from a JSON request whose "Param" is the key and whose
 * "Items" lists BType identifiers. The identifiers are joined into a comma list, and
 * GetEditionNameBTypeRecIDs reads their BTypeBrowseArea values from BType. For each resulting
 * area, one row is written to BTypeBrowseArea, after the key's old rows are deleted, all in one
 * SQL batch. Results are returned through ReturnResult as JsonResultHelper codes, or as the
 * exception message.
 */
using System;
using System.Web;
using System.IO;
using System.Web.Mvc;
using System.Data;
using DBUtility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 通过客户端接口传输客户区域。
        /// </summary>
        /// <returns></returns>
        public ActionResult SetCustomeresArea( )
        {
            try
            {
                StreamReader reader = new StreamReader( Request.InputStream );
                String requestValue = reader.ReadToEnd( );
                String sqlString = String.Empty;
                JObject jOb = JsonConvert.DeserializeObject< JObject >( requestValue );
                String stringObject = jOb[ "Param" ].ToString( );

                String Item = String.Empty;
                String BTypeBrowseArea = String.Empty;
                foreach ( JToken item in jOb[ "Items" ] )
                {
                    // Each entry of "Items" is cast to JProperty, so "Items" must be a JSON
                    // object; {"a":"1","b":"2"} yields "1,2". Any other shape throws here and ends
                    // in the catch below.
                    Item += ((JProperty)item).Value.ToString( ) + ",";
                }
                Item = Item.TrimEnd( new Char[] { ',' } );
                BTypeBrowseArea = GetEditionNameBTypeRecIDs( this.DataBase, this.EditionName, Item );

                // An empty result means no areas were found, so nothing is deleted or inserted and
                // the success code is still returned.
                if ( !String.IsNullOrEmpty( BTypeBrowseArea ) )
                {
                    String[] BTypeBrowseAreaArray = BTypeBrowseArea.Split( new Char[] { ',' } );
                    // Doubling single quotes keeps the key inside its SQL string literal.
                    String safeParam = stringObject.Replace( "'", "''" );

                    sqlString = String.Format( "BEGIN TRANSACTION; " );
                    // The first area opens INSERT … SELECT and later ones append UNION ALL SELECT;
                    // for key P and areas "N,S" the batch inserts ('P','N') and ('P','S') in one
                    // statement.
                    for ( int i = 0; i < BTypeBrowseAreaArray.Length; i++ )
                    {
                        if ( i == 0 )
                        {
                            // The DELETE names @stringObject, matching the stringObject member of
                            // the object passed to ExecuteSql below.
                            sqlString += String.Format( "DELETE FROM BTypeBrowseArea WHERE BTypeGUID = @stringObject; INSERT INTO BTypeBrowseArea ( BTypeGUID, BrowseArea ) " );
                            sqlString += String.Format( "SELECT '" + safeParam + "', '" + BTypeBrowseAreaArray[ i ].Replace( "'", "''" ) + "' " );
                        }
                        else
                        {
                            sqlString += String.Format( "UNION ALL SELECT '" + safeParam + "', '" + BTypeBrowseAreaArray[ i ].Replace( "'", "''" ) + "' " );
                        }
                    }
                    sqlString += String.Format( "; " );
                    sqlString += String.Format( "COMMIT TRANSACTION;" );
                    using ( DbContext context = new DbContext( DataBaseType.SqlServer, this.DataBase ) )
                    {
                        // The affected-row count includes deleted rows, so zero means neither the
                        // delete nor the insert changed anything.
                        if ( context.ExecuteSql( sqlString, new { BTypeBrowseAreaArray, stringObject }, null, null, null ) > 0 )
                        {
                            return ReturnResult( JsonResultHelper.ReturnResult( JsonResultHelper.ResultCode.Encrypt_AESSucceeded ) );
                        }
                        return ReturnResult( JsonResultHelper.ReturnResult( JsonResultHelper.ResultCode.Encrypt_AESFailed ) );
                    }
                }

                return ReturnResult( JsonResultHelper.ReturnResult( JsonResultHelper.ResultCode.Encrypt_AESSucceeded ) );
            }
            catch ( Exception ex )
            {
                // Any failure, including malformed JSON or a missing "Param", is returned as the
                // exception text rather than a result code.
                return ReturnResult( ex.Message );
            }
        }
        /// <summary>
        /// Returns a comma-joined list of BTypeBrowseArea values for the given comma-separated IDs,
        /// or an empty string when no row matches.
        /// </summary>
        public String GetEditionNameBTypeRecIDs( String DBName, String EditionName, String BTypeIDs )
        {
            String result = String.Empty;
            DataTable dt = new DataTable( );
            String sqlString = String.Empty;
            // EditionName picks the match column: text containing "BTypeGUIDs1" matches BTypeGUID,
            // every other case matches BTypeRecID.
            if ( EditionName.IndexOf( "BTypeRecIDs1" ) >= 0 )
            {
                // Replacing each comma with ',' turns "1,2" into IN ('1','2').
                sqlString = String.Format( "SELECT BTypeBrowseArea FROM BType WHERE BTypeRecID IN ('" + BTypeIDs.Replace( "'", "''" ).Replace( ",", "','" ) + "')" );
            }
            else if ( EditionName.IndexOf( "BTypeGUIDs1" ) >= 0 )
            {
                sqlString = String.Format( "SELECT BTypeBrowseArea FROM BType WHERE BTypeGUID IN ('" + BTypeIDs.Replace( "'", "''" ).Replace( ",", "','" ) + "')" );
            }
            else
            {
                sqlString = String.Format( "SELECT BTypeBrowseArea FROM BType WHERE BTypeRecID IN ('" + BTypeIDs.Replace( "'", "''" ).Replace( ",", "','" ) + "')" );
            }
            if ( !String.IsNullOrEmpty( sqlString ) )
            {
                using ( DbContext context = new DbContext( DataBaseType.SqlServer, DBName ) )
                {
                    dt = context.ExecuteDataTable( sqlString, null, null, null, CommandType.Text );
                }
                // Values are joined with commas, so an area value that itself contains a comma is
                // split into separate areas by the caller.
                foreach ( DataRow dr in dt.Rows )
                {
                    result += dr[ "BTypeBrowseArea" ].ToString( ) + ",";
                }
                result = result.TrimEnd( new Char[] { ',' } );
            }
            return result;
        }
    }

}
