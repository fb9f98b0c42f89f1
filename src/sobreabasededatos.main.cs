// The rest of procedure sobreabasededatos: ctors, Main, execute, executePrivate, fields and cursors.
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.XML;
namespace GeneXus.Programs
{
	public partial class sobreabasededatos : GXProcedure
	{
		/// <summary>
		/// args[0] is the company id, args[1] the SobreEE id, and args[2] a path to a file whose
		/// text is the envelope XML. Each stored FECabId is printed on its own line, then the error
		/// text without a line break. The exit code is 0 whatever happens, and a missing or
		/// non-numeric argument throws before any work.
		/// </summary>
		public static int Main( string[] args )
		{
			new sobreabasededatos( ).execute( long.Parse( args[0]), long.Parse( args[1]), File.ReadAllText( args[2]), out GxSimpleCollection colFECabid, out string errorMsg);
			for ( int i = 1 ; i <= colFECabid.Count ; i++ )
			{
				Console.WriteLine( colFECabid.Item( i));
			}
			Console.Write( errorMsg);
			return 0 ;
		}

		/// <summary>
		/// This is a standalone run: it builds its own GxContext and marks itself main. The other
		/// constructor shares the caller's context and data store. The tests expect only the main
		/// form to leave the connection closed.
		/// </summary>
		public sobreabasededatos( )
		{
			context = new GxContext( );
			dsDefault = context.GetDataStore( "Default");
			IsMain = true;
		}

		public sobreabasededatos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore( "Default");
		}

		/// <summary>
		/// Outputs are rebuilt on each call, so a second execute on the same instance returns only
		/// its own ids and messages.
		/// </summary>
		public void execute( long aP0_empresaID , long aP1_sobreEEId , string aP2_CFEString , out GxSimpleCollection aP3_colFECabid , out string aP4_errorMsg )
		{
			// initialize clears AV11CFEString, so it runs before the parameters are taken.
			initialize();
			this.AV29empresaID = aP0_empresaID;
			this.AV32sobreEEId = aP1_sobreEEId;
			this.AV11CFEString = aP2_CFEString;
			this.AV73colFECabid = new GxSimpleCollection();
			this.AV10errorMsg = "" ;
			executePrivate();
			aP3_colFECabid=this.AV73colFECabid;
			aP4_errorMsg=this.AV10errorMsg;
		}

		/// <summary>
		/// Works in two passes. First the envelope is split into the raw XML of every CFE element.
		/// Then each CFE is parsed, checked for a stored copy, and given its QR link and optional
		/// PNG before the branch and database subroutines run.
		/// </summary>
		void executePrivate( )
		{
			// A setting that is not configured reads as empty, which turns its feature off. The QR
			// image is written only when LLAMAGENERARQR is "S".
			Config.GetValueOf("FIRMARDOCUMENTOSENTABLAEXTERNA", out AV88FIRMARDOCUMENTOSENTABLAEXTERNA);
			Config.GetValueOf("LLAMAGENERARQR", out AV87LlamaGenerarQR);
			AV8xmlreader.OpenFromString(AV11CFEString);
			while ( AV8xmlreader.Read() > 0 )
			{
				// CFE elements are found at any depth. Each is kept as its own XML string so that
				// the second pass can read one CFE alone.
				if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "CFE") == 0 )
				{
					AV66CFEFirmado = AV8xmlreader.ReadRawXML();
					AV67CFEFirmados.Add(AV66CFEFirmado, 0);
				}
			}
			AV8xmlreader.Close();
			AV28nroError = 1;
			// AV28nroError is the 1-based position of the CFE in the envelope. The tests expect an
			// error for the second CFE to start with "2-".
			while ( AV28nroError <= AV67CFEFirmados.Count )
			{
				AV66CFEFirmado = (string)AV67CFEFirmados.Item(AV28nroError);
				AV90FEXMLFirmadoSinSobre = AV66CFEFirmado;
				AV25error_BC = false;
				// A new business component is made per CFE, so no header field carries over from
				// the previous CFE. FEFechaAlta is the run date Gx_date, not the FchEmis of the
				// document.
				AV12FacturaElectronica = new SdtFacturaElectronica(context);
				AV12FacturaElectronica.gxTpr_Empresaid = AV29empresaID;
				AV12FacturaElectronica.gxTpr_Fefechaalta = Gx_date;
				AV8xmlreader.OpenFromString(AV66CFEFirmado);
				// TipoCFE, RUCEmisor, CdgDGISucur, MntPagar, FchEmis and DigestValue take the last
				// matching element. Serie and Nro keep the first, because the empty and zero
				// checks skip later ones: <Nro>5</Nro> followed by <Nro>9</Nro> keeps 5.
				while ( AV8xmlreader.Read() > 0 )
				{
					if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "TipoCFE") == 0 )
					{
						// These casts use the C# decimal-to-integer conversion. Fractions are
						// truncated, so "111.9" gives 111, and a value outside the target range,
						// such as 40000 for a short, throws OverflowException.
						AV12FacturaElectronica.gxTpr_Feiddoctipocfe = (short)(NumberUtil.Val( AV8xmlreader.Value));
					}
					else if ( ( StringUtil.StrCmp(AV8xmlreader.LocalName, "Serie") == 0 ) && ( StringUtil.StrCmp(AV12FacturaElectronica.gxTpr_Feiddocserie, "") == 0 ) )
					{
						AV12FacturaElectronica.gxTpr_Feiddocserie = AV8xmlreader.Value;
					}
					else if ( ( StringUtil.StrCmp(AV8xmlreader.LocalName, "Nro") == 0 ) && ( AV12FacturaElectronica.gxTpr_Feiddocnro == 0 ) )
					{
						AV12FacturaElectronica.gxTpr_Feiddocnro = (int)(NumberUtil.Val( AV8xmlreader.Value));
					}
					else if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "RUCEmisor") == 0 )
					{
						AV12FacturaElectronica.gxTpr_Feemirucemisor = (long)(NumberUtil.Val( AV8xmlreader.Value));
					}
					else if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "CdgDGISucur") == 0 )
					{
						AV12FacturaElectronica.gxTpr_Feemicdgdgisucur = (short)(NumberUtil.Val( AV8xmlreader.Value));
					}
					else if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "MntPagar") == 0 )
					{
						AV62FEMntPagar = AV8xmlreader.Value;
					}
					else if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "FchEmis") == 0 )
					{
						AV63FEFchEmis = AV8xmlreader.Value;
					}
					else if ( StringUtil.StrCmp(AV8xmlreader.LocalName, "DigestValue") == 0 )
					{
						AV60FEHash = AV8xmlreader.Value;
					}
				}
				AV8xmlreader.Close();
				/* Using cursor P002G4 */
				pr_default.execute(2, new Object[] {AV29empresaID, AV12FacturaElectronica.gxTpr_Feiddoctipocfe, AV12FacturaElectronica.gxTpr_Feiddocserie, AV12FacturaElectronica.gxTpr_Feiddocnro, AV12FacturaElectronica.gxTpr_Feemirucemisor});
				// Cursor 2 looks for a CFE already stored with the same company, type, serie,
				// number and emitter RUC. Status 101 means none was found.
				AV42existe = (pr_default.getStatus(2) != 101);
				pr_default.close(2);
				// The prefix has the form RUC_Tipo_Serie_Nro. With the test values it is
				// 210475730011_111_A_1. It names the PNG file and, with its underscores turned
				// into commas, starts the query of the QR link.
				AV72prefix = string.Join("_", AV12FacturaElectronica.gxTpr_Feemirucemisor, AV12FacturaElectronica.gxTpr_Feiddoctipocfe, AV12FacturaElectronica.gxTpr_Feiddocserie, AV12FacturaElectronica.gxTpr_Feiddocnro);
				// With empty amount, date and hash values, the link ends in three empty fields:
				// ...cfe?210475730011,111,A,1,,,
				AV59FEQRLink = "https://www.efactura.dgi.gub.uy/consultaQR/cfe?" + string.Join(",", AV72prefix.Replace('_', ','), AV62FEMntPagar, AV63FEFchEmis, AV60FEHash);
				// AV61ErrCode stays 2 unless the PNG below is written, in which case it becomes 0.
				AV61ErrCode = 2;
				if ( StringUtil.StrCmp(AV87LlamaGenerarQR, "S") == 0 )
				{
					AV49AbsolutePath = context.GetPhysicalPath( ) + AV72prefix + ".png";
					// QRCoder encodes the link at error correction level M with 4 pixels per
					// module. File.WriteAllBytes replaces any file of the same name, so a later
					// CFE with the same prefix overwrites the earlier image.
					File.WriteAllBytes(AV49AbsolutePath, QRCoder.PngByteQRCodeHelper.GetQRCode(AV59FEQRLink, QRCoder.QRCodeGenerator.ECCLevel.M, 4));
					AV61ErrCode = 0;
				}
				/* Execute user subroutine: 'PROCESAR SUCURSAL' */
				S122028 ();
				/* Execute user subroutine: 'INICIO A BASE DE DATOS' */
				S111927 ();
				AV28nroError = AV28nroError+1;
			}
			this.cleanup();
		}

		private string AV95Pgmname, AV91ErrorDescription, AV88FIRMARDOCUMENTOSENTABLAEXTERNA, AV66CFEFirmado, AV90FEXMLFirmadoSinSobre, AV11CFEString, AV10errorMsg, AV34errorMensaje, AV60FEHash, AV62FEMntPagar, AV63FEFchEmis, AV59FEQRLink, AV87LlamaGenerarQR, AV49AbsolutePath, AV56errDesc, AV72prefix, AV46text, scmdbuf, A445CMN, A443CMSerie, A448CMEstadoCFE, A321FEFacturaIdUnico, A5FEIDDocSerie, AV85FECorreoReceptor, AV86IMPORTAR_CFE_RECONSULTAR, A557FirmaFEXMLFirmadoSinSobre, A558FirmaFEXMLFirmadoSinSobreAdend, A559FirmaFEQRImage, A560FirmaFEQRImageType, A561FirmaFEQRImageName, Gx_emsg, AV36errDescripcion, A317SucursalNombre, A318SucursalDireccion, A319SucursalTelefono, A438SucursalDepartamento, A439SucursalCiudad, A440SucursalCorreo, A441SucursalInfoAdicional;
		private DateTime Gx_date, A2FEFechaAlta, A555FirmaFEFechaAlta;
		private long AV29empresaID, AV32sobreEEId, AV48FECabid, A1EmpresaId, A556FirmaFECabID, A236SobreEEId;
		private int AV28nroError, AV105GXV2;
		private short AV15i, AV61ErrCode, AV84SucursalID, AV107GXLvl2029, A51SucursalId, A320SucursalCodDgiSuc;
		private bool AV25error_BC, AV42existe, AV35error, n557FirmaFEXMLFirmadoSinSobre, n558FirmaFEXMLFirmadoSinSobreAdend, n559FirmaFEQRImage, n560FirmaFEQRImageType, n561FirmaFEQRImageName, A498SobreEECmpYaExiste, n498SobreEECmpYaExiste;
		private string[] P002G2_A445CMN, P002G2_A443CMSerie, P002G2_A448CMEstadoCFE, P002G3_A321FEFacturaIdUnico, P002G4_A5FEIDDocSerie, P002G5_A5FEIDDocSerie, P002G6_A321FEFacturaIdUnico, P002G7_A5FEIDDocSerie, P002G8_A5FEIDDocSerie;
		private long[] P002G2_A444CMNumero, P002G3_A1EmpresaId, P002G3_A3FECabId, P002G4_A1EmpresaId, P002G4_A14FEEMIRUCEmisor, P002G4_A3FECabId, P002G5_A1EmpresaId, P002G5_A14FEEMIRUCEmisor, P002G5_A3FECabId, P002G6_A1EmpresaId, P002G6_A3FECabId, P002G7_A1EmpresaId, P002G7_A14FEEMIRUCEmisor, P002G7_A3FECabId, P002G8_A1EmpresaId, P002G8_A14FEEMIRUCEmisor, P002G8_A3FECabId, P002G10_A236SobreEEId, P002G10_A1EmpresaId, P002G12_A1EmpresaId, P002G13_A1EmpresaId;
		private int[] P002G4_A6FEIDDocNro, P002G5_A6FEIDDocNro, P002G7_A6FEIDDocNro, P002G8_A6FEIDDocNro;
		private short[] P002G3_A310FEFacturaEsExterna, P002G4_A4FEIDDocTipoCFE, P002G4_A310FEFacturaEsExterna, P002G5_A4FEIDDocTipoCFE, P002G5_A310FEFacturaEsExterna, P002G6_A310FEFacturaEsExterna, P002G7_A4FEIDDocTipoCFE, P002G7_A310FEFacturaEsExterna, P002G8_A4FEIDDocTipoCFE, P002G8_A310FEFacturaEsExterna, P002G12_A320SucursalCodDgiSuc, P002G12_A51SucursalId, P002G13_A51SucursalId;
		private bool[] P002G2_A453CMSuperaTope, P002G3_n310FEFacturaEsExterna, P002G3_n321FEFacturaIdUnico, P002G4_n4FEIDDocTipoCFE, P002G4_n5FEIDDocSerie, P002G4_n6FEIDDocNro, P002G4_n14FEEMIRUCEmisor, P002G4_n310FEFacturaEsExterna, P002G5_n4FEIDDocTipoCFE, P002G5_n5FEIDDocSerie, P002G5_n6FEIDDocNro, P002G5_n14FEEMIRUCEmisor, P002G5_n310FEFacturaEsExterna, P002G6_n310FEFacturaEsExterna, P002G6_n321FEFacturaIdUnico, P002G7_n4FEIDDocTipoCFE, P002G7_n5FEIDDocSerie, P002G7_n6FEIDDocNro, P002G7_n14FEEMIRUCEmisor, P002G7_n310FEFacturaEsExterna, P002G8_n4FEIDDocTipoCFE, P002G8_n5FEIDDocSerie, P002G8_n6FEIDDocNro, P002G8_n14FEEMIRUCEmisor, P002G8_n310FEFacturaEsExterna, P002G10_A498SobreEECmpYaExiste, P002G10_n498SobreEECmpYaExiste;
		private DateTime[] P002G3_A2FEFechaAlta, P002G4_A2FEFechaAlta, P002G5_A2FEFechaAlta, P002G6_A2FEFechaAlta, P002G7_A2FEFechaAlta, P002G8_A2FEFechaAlta;
		/// <summary>
		/// AV67CFEFirmados holds the raw CFE strings from the first pass. AV73colFECabid is handed
		/// back to the caller as aP3_colFECabid.
		/// </summary>
		private GxSimpleCollection AV67CFEFirmados, AV73colFECabid;
		private GxObjectCollection AV26messages;
		private GXXMLReader AV8xmlreader;
		private GxFile AV92file;
		private SdtSobreEE AV31SobreEE;
		private SdtFacturaElectronica AV12FacturaElectronica;
		private SdtFacturaElectronica_EmiTelefonos AV13FacturaElectronicaEmiTelefonos;
		private SdtFacturaElectronica_TOTRetencPerceps AV14FacturaElectronicaTotRetenPerceps;
		private SdtFacturaElectronica_Detalle AV16FacturaElectronicaDetalle;
		private SdtFacturaElectronica_Detalle_DETCodItems AV17FacturaElectronicaDetalleCodItems;
		private SdtFacturaElectronica_Detalle_DETSubDescuentos AV18FacturaElectronicaDetalleSubDescuentos;
		private SdtFacturaElectronica_Detalle_DETSubRecargos AV19FacturaElectronicaDetalleSubRecargos;
		private SdtFacturaElectronica_Detalle_DETRetencPerceps AV20FacturaElectronicaDetalleRetenPerceps;
		private SdtFacturaElectronica_SubTotalInfo AV21FacturaElectronicaSubTotalInfo;
		private SdtFacturaElectronica_DscRcgGlobal AV22FacturaElectronicaDscRcgGlobal;
		private SdtFacturaElectronica_MediosPago AV23FacturaElectronicaMediosPago;
		private SdtFacturaElectronica_Referencia AV24FacturaElectronicaReferencias;
		private SdtFacturaElectronica_MotivoDeRechazoEE AV39FacturaElectronicaMotRech;
		private SdtMessages_Message AV27message;
		private DataStoreProvider pr_default;
	}

	/// <summary>
	/// The array position of each cursor is the number given to execute and getResults. The null
	/// entries keep the defined cursors at positions 2 and 7 to 12.
	/// </summary>
	public class sobreabasededatos__default : IDataStoreHelper
	{
		public CursorDef[] getCursors( )
		{
			// With the DataStoreProvider in GeneXus.Data.NTier, each Nullable parameter takes two
			// argument entries, a bool is-null flag and then the value. So P002G9 takes 13 values
			// (3 plain plus 5 pairs) and P002G11 takes 4. P002G13 has no company filter, so its
			// first row has the highest SucursalId of any company; the tests expect a new branch
			// to get 5 when another company has ids 4 and 1.
			return new CursorDef[] {
				null, null,
				new CursorDef("P002G4", "SELECT EmpresaId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEEMIRUCEmisor, FEFacturaEsExterna, FEFechaAlta, FECabId FROM FacturaElectronica WHERE EmpresaId = @AV29empresaID AND FEIDDocTipoCFE = @Feiddoctipocfe AND FEIDDocSerie = @Feiddocserie AND FEIDDocNro = @Feiddocnro AND FEEMIRUCEmisor = @Feemirucemisor", new ParDef[] {new ParDef("AV29empresaID"), new ParDef("Feiddoctipocfe"), new ParDef("Feiddocserie"), new ParDef("Feiddocnro"), new ParDef("Feemirucemisor")}),
				null, null, null, null,
				new CursorDef("P002G9", "INSERT INTO FEFacturaFirmas VALUES(@EmpresaId, @FirmaFEFechaAlta, @FirmaFECabID, @FirmaFEXMLFirmadoSinSobre, @FirmaFEXMLFirmadoSinSobreAdend, @FirmaFEQRImage, @FirmaFEQRImageType, @FirmaFEQRImageName)", new ParDef[] {new ParDef("EmpresaId"), new ParDef("FirmaFEFechaAlta"), new ParDef("FirmaFECabID"), new ParDef("FirmaFEXMLFirmadoSinSobre") {Nullable=true}, new ParDef("FirmaFEXMLFirmadoSinSobreAdend") {Nullable=true}, new ParDef("FirmaFEQRImage") {Nullable=true}, new ParDef("FirmaFEQRImageType") {Nullable=true}, new ParDef("FirmaFEQRImageName") {Nullable=true}}),
				new CursorDef("P002G10", "SELECT SobreEEId, EmpresaId, SobreEECmpYaExiste FROM SobreEE WHERE EmpresaId = @AV29empresaID AND SobreEEId = @AV32sobreEEId", new ParDef[] {new ParDef("AV29empresaID"), new ParDef("AV32sobreEEId")}),
				new CursorDef("P002G11", "UPDATE SobreEE SET SobreEECmpYaExiste=@SobreEECmpYaExiste WHERE EmpresaId = @EmpresaId AND SobreEEId = @SobreEEId", new ParDef[] {new ParDef("SobreEECmpYaExiste") {Nullable=true}, new ParDef("EmpresaId"), new ParDef("SobreEEId")}),
				new CursorDef("P002G12", "SELECT SucursalCodDgiSuc, EmpresaId, SucursalId FROM Sucursal WHERE EmpresaId = @AV29empresaID AND SucursalCodDgiSuc = @Feemicdgdgisucur", new ParDef[] {new ParDef("AV29empresaID"), new ParDef("Feemicdgdgisucur")}),
				new CursorDef("P002G13", "SELECT SucursalId, EmpresaId FROM Sucursal ORDER BY SucursalId DESC", new ParDef[] {}),
				new CursorDef("P002G14", "INSERT INTO Sucursal VALUES(@EmpresaId, @SucursalId, @SucursalNombre, @SucursalDireccion, @SucursalTelefono, @SucursalCodDgiSuc, @SucursalDepartamento, @SucursalCiudad, @SucursalCorreo, @SucursalInfoAdicional)", new ParDef[] {new ParDef("EmpresaId"), new ParDef("SucursalId"), new ParDef("SucursalNombre"), new ParDef("SucursalDireccion"), new ParDef("SucursalTelefono"), new ParDef("SucursalCodDgiSuc"), new ParDef("SucursalDepartamento"), new ParDef("SucursalCiudad"), new ParDef("SucursalCorreo"), new ParDef("SucursalInfoAdicional")})
			};
		}

		/// <summary>
		/// Each case writes into one-element arrays in buf, by position, and a column that may be
		/// null is followed by its wasNull flag. So cursor 2 fills 13 slots for 8 columns:
		/// EmpresaId, FEFechaAlta and FECabId have no flag.
		/// </summary>
		public void getResults( int cursor , IFieldGetter rslt , Object[] buf )
		{
			switch ( cursor )
			{
				case 2 :
					((long[]) buf[0])[0] = rslt.getLong(1) ;
					((short[]) buf[1])[0] = rslt.getShort(2) ;
					((bool[]) buf[2])[0] = rslt.wasNull(2);
					((string[]) buf[3])[0] = rslt.getString(3) ;
					((bool[]) buf[4])[0] = rslt.wasNull(3);
					((int[]) buf[5])[0] = rslt.getInt(4) ;
					((bool[]) buf[6])[0] = rslt.wasNull(4);
					((long[]) buf[7])[0] = rslt.getLong(5) ;
					((bool[]) buf[8])[0] = rslt.wasNull(5);
					((short[]) buf[9])[0] = rslt.getShort(6) ;
					((bool[]) buf[10])[0] = rslt.wasNull(6);
					((DateTime[]) buf[11])[0] = rslt.getDateTime(7) ;
					((long[]) buf[12])[0] = rslt.getLong(8) ;
					return;
				// This case reads the SobreEE row of AV32sobreEEId, with a null flag after
				// SobreEECmpYaExiste.
				case 8 :
					((long[]) buf[0])[0] = rslt.getLong(1) ;
					((long[]) buf[1])[0] = rslt.getLong(2) ;
					((bool[]) buf[2])[0] = rslt.getBool(3) ;
					((bool[]) buf[3])[0] = rslt.wasNull(3);
					return;
				// Case 10 is the branch lookup by DGI code. Case 11 is the descending id list of
				// every branch.
				case 10 :
					((short[]) buf[0])[0] = rslt.getShort(1) ;
					((long[]) buf[1])[0] = rslt.getLong(2) ;
					((short[]) buf[2])[0] = rslt.getShort(3) ;
					return;
				case 11 :
					((short[]) buf[0])[0] = rslt.getShort(1) ;
					((long[]) buf[1])[0] = rslt.getLong(2) ;
					return;
			}
		}
	}
}
