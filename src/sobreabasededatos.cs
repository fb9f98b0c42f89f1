using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.XML;
namespace GeneXus.Programs
{
	public partial class sobreabasededatos : GXProcedure
	{
		protected void S111927( )
		{
			/* 'INICIO A BASE DE DATOS' Routine */
			new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "en save") ;
			// AV42existe picks the branch: false means the document is new and must be saved; true
			// means it was already stored and only the envelope row is flagged.
			if ( ! AV42existe )
			{
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "not existe") ;
				AV12FacturaElectronica.Save();
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "luego de save") ;
				// Fail() reports whether the Save just above was rejected. Only the first message
				// is logged here (Item is 1-based); the full list is written out by the
				// AV25error_BC loop further down.
				if ( AV12FacturaElectronica.Fail() )
				{
					new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "falla save") ;
					AV26messages = AV12FacturaElectronica.GetMessages();
					new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  ((SdtMessages_Message)AV26messages.Item(1)).gxTpr_Description) ;
					AV25error_BC = true;
				}
				else
				{
					// The signature row is written only when the external-table setting is exactly
					// "S"; any other value, including an empty one, skips the insert.
					if ( StringUtil.StrCmp(AV88FIRMARDOCUMENTOSENTABLAEXTERNA, "S") == 0 )
					{
						// The signature row reuses the invoice's key (EmpresaId, FEFechaAlta,
						// FECabId), so it must be filled from the component after a successful
						// Save.
						A1EmpresaId = AV12FacturaElectronica.gxTpr_Empresaid;
						A556FirmaFECabID = AV12FacturaElectronica.gxTpr_Fecabid;
						A555FirmaFEFechaAlta = AV12FacturaElectronica.gxTpr_Fefechaalta;
						A557FirmaFEXMLFirmadoSinSobre = AV90FEXMLFirmadoSinSobre;
						n557FirmaFEXMLFirmadoSinSobre = false;
						A558FirmaFEXMLFirmadoSinSobreAdend = "";
						n558FirmaFEXMLFirmadoSinSobreAdend = false;
						n558FirmaFEXMLFirmadoSinSobreAdend = true;
						// Inside this block the setting is already "S", so the test reduces to
						// AV61ErrCode != 2. For example, ErrCode 0 stores AV49AbsolutePath as the
						// QR image, while ErrCode 2 leaves A559FirmaFEQRImage as it was.
						if ( ! ( ( StringUtil.StrCmp(AV88FIRMARDOCUMENTOSENTABLAEXTERNA, "S") != 0 ) || ( AV61ErrCode == 2 ) ) )
						{
							A559FirmaFEQRImage = AV49AbsolutePath;
							n559FirmaFEQRImage = false;
						}
						// File type and name are taken from whatever path A559FirmaFEQRImage holds
						// at this point, and their null flags are cleared regardless.
						A560FirmaFEQRImageType = FileUtil.GetFileType( A559FirmaFEQRImage);
						n560FirmaFEQRImageType = false;
						A561FirmaFEQRImageName = FileUtil.GetFileName( A559FirmaFEQRImage);
						n561FirmaFEQRImageName = false;
						/* Using cursor P002G9 */
						pr_default.execute(7, new Object[] {A1EmpresaId, A555FirmaFEFechaAlta, A556FirmaFECabID, n557FirmaFEXMLFirmadoSinSobre, A557FirmaFEXMLFirmadoSinSobre, n558FirmaFEXMLFirmadoSinSobreAdend, A558FirmaFEXMLFirmadoSinSobreAdend, n559FirmaFEQRImage, A559FirmaFEQRImage, n560FirmaFEQRImageType, A560FirmaFEQRImageType, n561FirmaFEQRImageName, A561FirmaFEQRImageName});
						pr_default.close(7);
						dsDefault.SmartCacheProvider.SetUpdated("FEFacturaFirmas") ;
						// A status of 1 after the insert is turned into Gx_err = 1 with the
						// GXM_noupdate message; any other status clears both. Either way the
						// routine continues.
						if ( (pr_default.getStatus(7) == 1) )
						{
							context.Gx_err = 1;
							Gx_emsg = context.GetMessage( "GXM_noupdate", "");
						}
						else
						{
							context.Gx_err = 0;
							Gx_emsg = "";
						}
					}
					new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "no falla") ;
					// Validation only runs for documents tied to an envelope (AV32sobreEEId
					// non-zero). Without one, the id is collected directly.
					if ( AV32sobreEEId != 0 )
					{
						new GeneXus.Programs.prcvalidadatos(context ).execute(  AV12FacturaElectronica.gxTpr_Empresaid,  AV12FacturaElectronica.gxTpr_Fefechaalta,  AV12FacturaElectronica.gxTpr_Fecabid, out  AV36errDescripcion, out  AV35error) ;
						if ( AV35error )
						{
							// The record is reloaded by its three key values before the rejection
							// fields are set, so the second Save works on the stored state rather
							// than on the in-memory copy.
							AV12FacturaElectronica.Load(AV12FacturaElectronica.gxTpr_Empresaid, AV12FacturaElectronica.gxTpr_Fefechaalta, AV12FacturaElectronica.gxTpr_Fecabid);
							AV12FacturaElectronica.gxTpr_Feerror = AV36errDescripcion;
							// State "BE" and reason code "E05" are fixed values written with the
							// validation text. The reason is appended to the MotivoDeRechazoEE
							// collection rather than replacing earlier entries.
							AV12FacturaElectronica.gxTpr_Feestadoentreempresas = "BE";
							AV39FacturaElectronicaMotRech = new SdtFacturaElectronica_MotivoDeRechazoEE(context);
							AV39FacturaElectronicaMotRech.gxTpr_Ferechazoeemotivo = "E05";
							AV39FacturaElectronicaMotRech.gxTpr_Ferechazoeeglosa = "No cumple validaciones (*) de Formato comprobantes";
							AV39FacturaElectronicaMotRech.gxTpr_Ferechazoeedescripcion = AV36errDescripcion;
							AV12FacturaElectronica.gxTpr_Motivoderechazoee.Add(AV39FacturaElectronicaMotRech, 0);
							new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "error valida datos") ;
							AV12FacturaElectronica.Save();
							// If this second Save fails, the document is not collected in
							// AV73colFECabid and the error flag drives the message dump below.
							if ( AV12FacturaElectronica.Fail() )
							{
								new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "falla save 2") ;
								AV26messages = AV12FacturaElectronica.GetMessages();
								new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  ((SdtMessages_Message)AV26messages.Item(1)).gxTpr_Description) ;
								AV25error_BC = true;
							}
							else
							{
								AV48FECabid = AV12FacturaElectronica.gxTpr_Fecabid;
								// The id is collected once the second Save succeeds; a document that
								// passes validation is collected in the else below.
								AV73colFECabid.Add(AV48FECabid, 0);
							}
						}
						else
						{
							AV48FECabid = AV12FacturaElectronica.gxTpr_Fecabid;
							AV73colFECabid.Add(AV48FECabid, 0);
						}
					}
					else
					{
						AV48FECabid = AV12FacturaElectronica.gxTpr_Fecabid;
						AV73colFECabid.Add(AV48FECabid, 0);
					}
				}
				// Each message is appended to AV10errorMsg as a number, a dash, the description
				// and a newline. The whole accumulated string is logged on every pass, so later
				// log lines repeat earlier messages. AV15i is incremented once per message.
				if ( AV25error_BC )
				{
					AV105GXV2 = 1;
					// The loop runs from 1 to Count inclusive; an empty message collection skips
					// it.
					while ( AV105GXV2 <= AV26messages.Count )
					{
						AV27message = ((SdtMessages_Message)AV26messages.Item(AV105GXV2));
						AV15i = (short)(AV15i+1);
						AV10errorMsg = AV10errorMsg + StringUtil.Trim( StringUtil.Str( AV28nroError, 4, 0)) + "-" + AV27message.gxTpr_Description + StringUtil.NewLine( ) + "";
						new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  AV10errorMsg) ;
						AV105GXV2 = AV105GXV2+1;
					}
				}
			}
			else
			{
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "Existe: True") ;
				// The widths passed to Str (7, 3, 12) set how many characters each number is
				// formatted into for the log line.
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "FEIDDocNro:" + StringUtil.Str( AV12FacturaElectronica.gxTpr_Feiddocnro, 7, 0)) ;
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "FEIDDocSerie:" + AV12FacturaElectronica.gxTpr_Feiddocserie) ;
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "FEIDDocTipoCFE:" + StringUtil.Str( AV12FacturaElectronica.gxTpr_Feiddoctipocfe, 3, 0)) ;
				new GeneXus.Programs.prcdebugfile(context ).execute(  AV95Pgmname,  "FEEMIRUCEmisor:" + StringUtil.Str( AV12FacturaElectronica.gxTpr_Feemirucemisor, 12, 0)) ;
				/* Using cursor P002G10 */
				pr_default.execute(8, new Object[] {AV29empresaID, AV32sobreEEId});
				// The break after the first update means at most one envelope row is touched, even
				// if several match.
				while ( (pr_default.getStatus(8) != 101) )
				{
					A236SobreEEId = P002G10_A236SobreEEId[0];
					A1EmpresaId = P002G10_A1EmpresaId[0];
					A498SobreEECmpYaExiste = P002G10_A498SobreEECmpYaExiste[0];
					n498SobreEECmpYaExiste = P002G10_n498SobreEECmpYaExiste[0];
					// The "already exists" flag is forced to true and its null flag cleared before
					// the update so the column is written as a real value.
					A498SobreEECmpYaExiste = true;
					n498SobreEECmpYaExiste = false;
					/* Using cursor P002G11 */
					pr_default.execute(9, new Object[] {n498SobreEECmpYaExiste, A498SobreEECmpYaExiste, A1EmpresaId, A236SobreEEId});
					pr_default.close(9);
					// The SobreEE table is marked as updated in the data store's smart cache after
					// the write.
					dsDefault.SmartCacheProvider.SetUpdated("SobreEE") ;
					break;
				}
				pr_default.close(8);
			}
		}

		/// <summary>
		/// Checks whether the company already has a branch with the invoice's DGI branch code. If
		/// it has none, a new branch row is inserted with that code and empty descriptive fields.
		/// </summary>
		protected void S122028( )
		{
			/* 'PROCESAR SUCURSAL' Routine */
			AV107GXLvl2029 = 0;
			/* Using cursor P002G12 */
			pr_default.execute(10, new Object[] {AV29empresaID, AV12FacturaElectronica.gxTpr_Feemicdgdgisucur});
			// All matching rows are read only to set AV107GXLvl2029 to 1; the values copied into
			// A* fields are not used afterwards in this routine.
			while ( (pr_default.getStatus(10) != 101) )
			{
				A320SucursalCodDgiSuc = P002G12_A320SucursalCodDgiSuc[0];
				A1EmpresaId = P002G12_A1EmpresaId[0];
				A51SucursalId = P002G12_A51SucursalId[0];
				AV107GXLvl2029 = 1;
				pr_default.readNext(10);
			}
			pr_default.close(10);
			// A flag still at 0 means no branch with this code exists for the company, so one is
			// created.
			if ( AV107GXLvl2029 == 0 )
			{
				/* Using cursor P002G13 */
				pr_default.execute(11);
				while ( (pr_default.getStatus(11) != 101) )
				{
					A51SucursalId = P002G13_A51SucursalId[0];
					A1EmpresaId = P002G13_A1EmpresaId[0];
					// The sum is computed as int and cast back to short, so 32767 + 1 would wrap
					// to -32768. If cursor 11 returns no rows, AV84SucursalID keeps whatever value
					// it already had.
					AV84SucursalID = (short)(A51SucursalId+1);
					break;
				}
				pr_default.close(11);
				/*
					INSERT RECORD ON TABLE Sucursal

				*/
				A1EmpresaId = AV29empresaID;
				A51SucursalId = AV84SucursalID;
				// Only company, id and DGI branch code carry data; the other text columns are
				// inserted as empty strings.
				A320SucursalCodDgiSuc = AV12FacturaElectronica.gxTpr_Feemicdgdgisucur;
				A317SucursalNombre = "";
				A438SucursalDepartamento = "";
				A439SucursalCiudad = "";
				A318SucursalDireccion = "";
				A319SucursalTelefono = "";
				A440SucursalCorreo = "";
				A441SucursalInfoAdicional = "";
				/* Using cursor P002G14 */
				pr_default.execute(12, new Object[] {A1EmpresaId, A51SucursalId, A317SucursalNombre, A318SucursalDireccion, A319SucursalTelefono, A320SucursalCodDgiSuc, A438SucursalDepartamento, A439SucursalCiudad, A440SucursalCorreo, A441SucursalInfoAdicional});
				pr_default.close(12);
				dsDefault.SmartCacheProvider.SetUpdated("Sucursal") ;
				// The insert status is mapped to Gx_err and Gx_emsg the same way as the signature
				// insert above.
				if ( (pr_default.getStatus(12) == 1) )
				{
					context.Gx_err = 1;
					Gx_emsg = context.GetMessage( "GXM_noupdate", "");
				}
				else
				{
					context.Gx_err = 0;
					Gx_emsg = "";
				}
			}
		}

		/// <summary>
		/// Cursors are closed first, connections are closed only when this procedure is the main
		/// program, and the application exit runs last.
		/// </summary>
		public void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Allocates every field with an empty or minimum starting value, binds the cursor result
		/// buffers, then sets the run date and the name used in trace lines.
		/// </summary>
		public override void initialize( )
		{
			AV95Pgmname = "";
			AV91ErrorDescription = "";
			AV88FIRMARDOCUMENTOSENTABLAEXTERNA = "";
			AV66CFEFirmado = "";
			AV67CFEFirmados = new GxSimpleCollection();
			AV8xmlreader = new GXXMLReader( context.GetPhysicalPath( ));
			AV31SobreEE = new SdtSobreEE(context);
			AV12FacturaElectronica = new SdtFacturaElectronica(context);
			Gx_date = DateTime.MinValue;
			AV90FEXMLFirmadoSinSobre = "";
			AV11CFEString = "";
			AV13FacturaElectronicaEmiTelefonos = new SdtFacturaElectronica_EmiTelefonos(context);
			AV14FacturaElectronicaTotRetenPerceps = new SdtFacturaElectronica_TOTRetencPerceps(context);
			AV16FacturaElectronicaDetalle = new SdtFacturaElectronica_Detalle(context);
			AV34errorMensaje = "";
			AV17FacturaElectronicaDetalleCodItems = new SdtFacturaElectronica_Detalle_DETCodItems(context);
			AV18FacturaElectronicaDetalleSubDescuentos = new SdtFacturaElectronica_Detalle_DETSubDescuentos(context);
			AV19FacturaElectronicaDetalleSubRecargos = new SdtFacturaElectronica_Detalle_DETSubRecargos(context);
			AV20FacturaElectronicaDetalleRetenPerceps = new SdtFacturaElectronica_Detalle_DETRetencPerceps(context);
			AV21FacturaElectronicaSubTotalInfo = new SdtFacturaElectronica_SubTotalInfo(context);
			AV22FacturaElectronicaDscRcgGlobal = new SdtFacturaElectronica_DscRcgGlobal(context);
			AV23FacturaElectronicaMediosPago = new SdtFacturaElectronica_MediosPago(context);
			AV24FacturaElectronicaReferencias = new SdtFacturaElectronica_Referencia(context);
			AV60FEHash = "";
			AV59FEQRLink = "";
			AV87LlamaGenerarQR = "";
			AV49AbsolutePath = "";
			AV56errDesc = "";
			AV92file = new GxFile(context.GetPhysicalPath( ));
			AV72prefix = "";
			AV46text = "";
			scmdbuf = "";
			P002G2_A445CMN = new string[] {""} ;
			P002G2_A444CMNumero = new long[1] ;
			P002G2_A443CMSerie = new string[] {""} ;
			P002G2_A453CMSuperaTope = new bool[] {false} ;
			P002G2_A448CMEstadoCFE = new string[] {""} ;
			A445CMN = "";
			A443CMSerie = "";
			A448CMEstadoCFE = "";
			P002G3_A310FEFacturaEsExterna = new short[1] ;
			P002G3_n310FEFacturaEsExterna = new bool[] {false} ;
			P002G3_A321FEFacturaIdUnico = new string[] {""} ;
			P002G3_n321FEFacturaIdUnico = new bool[] {false} ;
			P002G3_A1EmpresaId = new long[1] ;
			P002G3_A3FECabId = new long[1] ;
			P002G3_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			A321FEFacturaIdUnico = "";
			A2FEFechaAlta = DateTime.MinValue;
			P002G4_A1EmpresaId = new long[1] ;
			P002G4_A4FEIDDocTipoCFE = new short[1] ;
			P002G4_n4FEIDDocTipoCFE = new bool[] {false} ;
			P002G4_A5FEIDDocSerie = new string[] {""} ;
			P002G4_n5FEIDDocSerie = new bool[] {false} ;
			P002G4_A6FEIDDocNro = new int[1] ;
			P002G4_n6FEIDDocNro = new bool[] {false} ;
			P002G4_A14FEEMIRUCEmisor = new long[1] ;
			P002G4_n14FEEMIRUCEmisor = new bool[] {false} ;
			P002G4_A310FEFacturaEsExterna = new short[1] ;
			P002G4_n310FEFacturaEsExterna = new bool[] {false} ;
			P002G4_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P002G4_A3FECabId = new long[1] ;
			A5FEIDDocSerie = "";
			AV85FECorreoReceptor = "";
			AV86IMPORTAR_CFE_RECONSULTAR = "";
			P002G5_A1EmpresaId = new long[1] ;
			P002G5_A4FEIDDocTipoCFE = new short[1] ;
			P002G5_n4FEIDDocTipoCFE = new bool[] {false} ;
			P002G5_A5FEIDDocSerie = new string[] {""} ;
			P002G5_n5FEIDDocSerie = new bool[] {false} ;
			P002G5_A6FEIDDocNro = new int[1] ;
			P002G5_n6FEIDDocNro = new bool[] {false} ;
			P002G5_A14FEEMIRUCEmisor = new long[1] ;
			P002G5_n14FEEMIRUCEmisor = new bool[] {false} ;
			P002G5_A310FEFacturaEsExterna = new short[1] ;
			P002G5_n310FEFacturaEsExterna = new bool[] {false} ;
			P002G5_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P002G5_A3FECabId = new long[1] ;
			P002G6_A310FEFacturaEsExterna = new short[1] ;
			P002G6_n310FEFacturaEsExterna = new bool[] {false} ;
			P002G6_A321FEFacturaIdUnico = new string[] {""} ;
			P002G6_n321FEFacturaIdUnico = new bool[] {false} ;
			P002G6_A1EmpresaId = new long[1] ;
			P002G6_A3FECabId = new long[1] ;
			P002G6_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P002G7_A1EmpresaId = new long[1] ;
			P002G7_A4FEIDDocTipoCFE = new short[1] ;
			P002G7_n4FEIDDocTipoCFE = new bool[] {false} ;
			P002G7_A5FEIDDocSerie = new string[] {""} ;
			P002G7_n5FEIDDocSerie = new bool[] {false} ;
			P002G7_A6FEIDDocNro = new int[1] ;
			P002G7_n6FEIDDocNro = new bool[] {false} ;
			P002G7_A14FEEMIRUCEmisor = new long[1] ;
			P002G7_n14FEEMIRUCEmisor = new bool[] {false} ;
			P002G7_A310FEFacturaEsExterna = new short[1] ;
			P002G7_n310FEFacturaEsExterna = new bool[] {false} ;
			P002G7_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P002G7_A3FECabId = new long[1] ;
			P002G8_A1EmpresaId = new long[1] ;
			P002G8_A4FEIDDocTipoCFE = new short[1] ;
			P002G8_n4FEIDDocTipoCFE = new bool[] {false} ;
			P002G8_A5FEIDDocSerie = new string[] {""} ;
			P002G8_n5FEIDDocSerie = new bool[] {false} ;
			P002G8_A6FEIDDocNro = new int[1] ;
			P002G8_n6FEIDDocNro = new bool[] {false} ;
			P002G8_A14FEEMIRUCEmisor = new long[1] ;
			P002G8_n14FEEMIRUCEmisor = new bool[] {false} ;
			P002G8_A310FEFacturaEsExterna = new short[1] ;
			P002G8_n310FEFacturaEsExterna = new bool[] {false} ;
			P002G8_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P002G8_A3FECabId = new long[1] ;
			// The message collection is created empty here and is replaced by GetMessages() after
			// a failed Save.
			AV26messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			A555FirmaFEFechaAlta = DateTime.MinValue;
			A557FirmaFEXMLFirmadoSinSobre = "";
			A558FirmaFEXMLFirmadoSinSobreAdend = "";
			A559FirmaFEQRImage = "";
			A560FirmaFEQRImageType = "";
			A561FirmaFEQRImageName = "";
			Gx_emsg = "";
			AV36errDescripcion = "";
			AV39FacturaElectronicaMotRech = new SdtFacturaElectronica_MotivoDeRechazoEE(context);
			AV27message = new SdtMessages_Message(context);
			P002G10_A236SobreEEId = new long[1] ;
			P002G10_A1EmpresaId = new long[1] ;
			P002G10_A498SobreEECmpYaExiste = new bool[] {false} ;
			P002G10_n498SobreEECmpYaExiste = new bool[] {false} ;
			P002G12_A320SucursalCodDgiSuc = new short[1] ;
			P002G12_A1EmpresaId = new long[1] ;
			P002G12_A51SucursalId = new short[1] ;
			P002G13_A51SucursalId = new short[1] ;
			P002G13_A1EmpresaId = new long[1] ;
			A317SucursalNombre = "";
			A438SucursalDepartamento = "";
			A439SucursalCiudad = "";
			A318SucursalDireccion = "";
			A319SucursalTelefono = "";
			A440SucursalCorreo = "";
			A441SucursalInfoAdicional = "";
			// The position of each buffer group in this array is the cursor index passed to
			// pr_default.execute. Index 8 is P002G10, index 10 is P002G12 and index 11 is P002G13,
			// while the empty groups at 7, 9 and 12 are the statements that return no rows.
			// Reordering entries breaks that mapping.
			pr_default = new DataStoreProvider(context, new sobreabasededatos__default(),
				new Object[][] {
					new Object[] {
					P002G2_A445CMN, P002G2_A444CMNumero, P002G2_A443CMSerie, P002G2_A453CMSuperaTope, P002G2_A448CMEstadoCFE
					}
					, new Object[] {
					P002G3_A310FEFacturaEsExterna, P002G3_n310FEFacturaEsExterna, P002G3_A321FEFacturaIdUnico, P002G3_n321FEFacturaIdUnico, P002G3_A1EmpresaId, P002G3_A3FECabId, P002G3_A2FEFechaAlta
					}
					, new Object[] {
					P002G4_A1EmpresaId, P002G4_A4FEIDDocTipoCFE, P002G4_n4FEIDDocTipoCFE, P002G4_A5FEIDDocSerie, P002G4_n5FEIDDocSerie, P002G4_A6FEIDDocNro, P002G4_n6FEIDDocNro, P002G4_A14FEEMIRUCEmisor, P002G4_n14FEEMIRUCEmisor, P002G4_A310FEFacturaEsExterna,
					P002G4_n310FEFacturaEsExterna, P002G4_A2FEFechaAlta, P002G4_A3FECabId
					}
					, new Object[] {
					P002G5_A1EmpresaId, P002G5_A4FEIDDocTipoCFE, P002G5_n4FEIDDocTipoCFE, P002G5_A5FEIDDocSerie, P002G5_n5FEIDDocSerie, P002G5_A6FEIDDocNro, P002G5_n6FEIDDocNro, P002G5_A14FEEMIRUCEmisor, P002G5_n14FEEMIRUCEmisor, P002G5_A310FEFacturaEsExterna,
					P002G5_n310FEFacturaEsExterna, P002G5_A2FEFechaAlta, P002G5_A3FECabId
					}
					, new Object[] {
					P002G6_A310FEFacturaEsExterna, P002G6_n310FEFacturaEsExterna, P002G6_A321FEFacturaIdUnico, P002G6_n321FEFacturaIdUnico, P002G6_A1EmpresaId, P002G6_A3FECabId, P002G6_A2FEFechaAlta
					}
					, new Object[] {
					P002G7_A1EmpresaId, P002G7_A4FEIDDocTipoCFE, P002G7_n4FEIDDocTipoCFE, P002G7_A5FEIDDocSerie, P002G7_n5FEIDDocSerie, P002G7_A6FEIDDocNro, P002G7_n6FEIDDocNro, P002G7_A14FEEMIRUCEmisor, P002G7_n14FEEMIRUCEmisor, P002G7_A310FEFacturaEsExterna,
					P002G7_n310FEFacturaEsExterna, P002G7_A2FEFechaAlta, P002G7_A3FECabId
					}
					, new Object[] {
					P002G8_A1EmpresaId, P002G8_A4FEIDDocTipoCFE, P002G8_n4FEIDDocTipoCFE, P002G8_A5FEIDDocSerie, P002G8_n5FEIDDocSerie, P002G8_A6FEIDDocNro, P002G8_n6FEIDDocNro, P002G8_A14FEEMIRUCEmisor, P002G8_n14FEEMIRUCEmisor, P002G8_A310FEFacturaEsExterna,
					P002G8_n310FEFacturaEsExterna, P002G8_A2FEFechaAlta, P002G8_A3FECabId
					}
					, new Object[] {
					}
					, new Object[] {
					P002G10_A236SobreEEId, P002G10_A1EmpresaId, P002G10_A498SobreEECmpYaExiste, P002G10_n498SobreEECmpYaExiste
					}
					, new Object[] {
					}
					, new Object[] {
					P002G12_A320SucursalCodDgiSuc, P002G12_A1EmpresaId, P002G12_A51SucursalId
					}
					, new Object[] {
					P002G13_A51SucursalId, P002G13_A1EmpresaId
					}
					, new Object[] {
					}
				}
			);
			// Gx_date is set only after the data store exists, replacing the DateTime.MinValue
			// placeholder assigned above.
			Gx_date = DateTimeUtil.Today( context);
			/* GeneXus formulas. */
			AV95Pgmname = "SobreABaseDeDatos";
			// Gx_err starts at 0 so a fresh run does not see an error left over from earlier use
			// of the context.
			context.Gx_err = 0;
		}
	}

}
