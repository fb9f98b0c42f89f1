// The FacturaElectronica business component with its MotivoDeRechazoEE level and cursors, and the SDT types sobreabasededatos uses.
using System;
using System.Data.Common;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	/// <summary>
	/// Holds one FacturaElectronica row and its MotivoDeRechazoEE children. The private flag stored
	/// decides whether Save inserts or updates; it is set by a Load that finds the row or by a
	/// successful insert.
	/// </summary>
	public class SdtFacturaElectronica
	{
		public SdtFacturaElectronica( IGxContext context )
		{
			this.context = context;
			gxTpr_Motivoderechazoee = new GxObjectCollection( context, "FacturaElectronica.MotivoDeRechazoEE", "FE", "SdtFacturaElectronica_MotivoDeRechazoEE", "GeneXus.Programs");
			// Cursor numbers are positions in the getCursors array. Only cursors 0, 1 and 2 return
			// columns, so only they get this object as the buffer that getResults fills.
			pr_default = new DataStoreProvider(context, new facturaelectronica_bc__default(), new Object[][] {new Object[] {this}, new Object[] {this}, new Object[] {this}, null, null, null});
		}

		/// <summary>
		/// A missing key sets no header field, so those fields keep their earlier values. It also
		/// leaves one message, which makes Fail true.
		/// </summary>
		public void Load( long empresaId , DateTime feFechaAlta , long feCabId )
		{
			AV1messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			gxTpr_Empresaid = empresaId;
			gxTpr_Fefechaalta = feFechaAlta;
			gxTpr_Fecabid = feCabId;
			Object[] key = new Object[] {empresaId, feFechaAlta, feCabId};
			pr_default.execute(0, key);
			// Status 101 means cursor 0 returned no row for the key.
			stored = ( pr_default.getStatus(0) != 101 );
			if ( ! stored )
			{
				AV1messages.Add(new SdtMessages_Message(context) {gxTpr_Description = "FacturaElectronica " + feCabId + " no existe"}, 0);
			}
			pr_default.close(0);
			// A fresh collection drops the children of any earlier Load. getResults adds one
			// element per fetched row, in FERechazoEEMotivo order.
			gxTpr_Motivoderechazoee = new GxObjectCollection( context, "FacturaElectronica.MotivoDeRechazoEE", "FE", "SdtFacturaElectronica_MotivoDeRechazoEE", "GeneXus.Programs");
			pr_default.execute(1, key);
			// execute has already delivered the first row, so each readNext brings the next one or
			// sets 101 when none is left. With two rows the body runs twice.
			while ( pr_default.getStatus(1) != 101 )
			{
				pr_default.readNext(1);
			}
			pr_default.close(1);
		}

		/// <summary>
		/// Database errors of type DbException go into the messages instead of being thrown, so
		/// callers check Fail afterwards. The loop stops at the first failing statement, and later
		/// children are not written.
		/// </summary>
		public void Save( )
		{
			AV1messages = new GxObjectCollection( context, "Messages.Message", "Genexus", "SdtMessages_Message", "GeneXus.Programs");
			// getCursors binds these values to its header ParDefs by position, so the order here
			// must match. The last three entries are the key.
			Object[] header = new Object[] {gxTpr_Feiddoctipocfe, gxTpr_Feiddocserie, gxTpr_Feiddocnro, gxTpr_Feemirucemisor, gxTpr_Feemicdgdgisucur, gxTpr_Feerror, gxTpr_Feestadoentreempresas, gxTpr_Empresaid, gxTpr_Fefechaalta, gxTpr_Fecabid};
			try
			{
				if ( stored )
				{
					pr_default.execute(3, header);
					// Deleting every child of the key before the inserts below makes Save replace
					// the children instead of adding to them.
					pr_default.execute(4, header[7..]);
				}
				else
				{
					// The insert lists only the first nine parameters, so FECabId is not sent.
					// RETURNING gives the new id, which getResults puts in gxTpr_Fecabid before
					// the children are inserted with it.
					pr_default.execute(2, header);
					// This line is reached only when the insert did not throw, so after a failure
					// the next Save tries the insert again.
					stored = true;
				}
				for ( int i = 1 ; i <= gxTpr_Motivoderechazoee.Count ; i++ )
				{
					SdtFacturaElectronica_MotivoDeRechazoEE level = (SdtFacturaElectronica_MotivoDeRechazoEE)gxTpr_Motivoderechazoee.Item(i);
					pr_default.execute(5, new Object[] {gxTpr_Empresaid, gxTpr_Fefechaalta, gxTpr_Fecabid, level.gxTpr_Ferechazoeemotivo, level.gxTpr_Ferechazoeeglosa, level.gxTpr_Ferechazoeedescripcion});
				}
			}
			catch ( DbException e )
			{
				AV1messages.Add(new SdtMessages_Message(context) {gxTpr_Description = e.Message}, 0);
			}
		}

		/// <summary>
		/// Load and Save each start a new message list, so this covers only the last of them.
		/// Before either has run, the list is null and this throws NullReferenceException.
		/// </summary>
		public bool Fail( )
		{
			return AV1messages.Count > 0 ;
		}

		public GxObjectCollection GetMessages( )
		{
			return AV1messages ;
		}

		public long gxTpr_Empresaid, gxTpr_Fecabid, gxTpr_Feemirucemisor;
		public DateTime gxTpr_Fefechaalta;
		public short gxTpr_Feiddoctipocfe, gxTpr_Feemicdgdgisucur;
		public int gxTpr_Feiddocnro;
		public string gxTpr_Feiddocserie = "", gxTpr_Feerror = "", gxTpr_Feestadoentreempresas = "";
		public GxObjectCollection gxTpr_Motivoderechazoee;
		private IGxContext context;
		private bool stored;
		private GxObjectCollection AV1messages;
		private DataStoreProvider pr_default;
	}

	public class SdtFacturaElectronica_MotivoDeRechazoEE( IGxContext context )
	{
		public string gxTpr_Ferechazoeemotivo = "", gxTpr_Ferechazoeeglosa = "", gxTpr_Ferechazoeedescripcion = "";
	}

	public class SdtMessages_Message( IGxContext context )
	{
		public string gxTpr_Description = "";
	}

	public class SdtSobreEE( IGxContext context );
	public class SdtFacturaElectronica_EmiTelefonos( IGxContext context );
	public class SdtFacturaElectronica_TOTRetencPerceps( IGxContext context );
	public class SdtFacturaElectronica_Detalle( IGxContext context );
	public class SdtFacturaElectronica_Detalle_DETCodItems( IGxContext context );
	public class SdtFacturaElectronica_Detalle_DETSubDescuentos( IGxContext context );
	public class SdtFacturaElectronica_Detalle_DETSubRecargos( IGxContext context );
	public class SdtFacturaElectronica_Detalle_DETRetencPerceps( IGxContext context );
	public class SdtFacturaElectronica_SubTotalInfo( IGxContext context );
	public class SdtFacturaElectronica_DscRcgGlobal( IGxContext context );
	public class SdtFacturaElectronica_MediosPago( IGxContext context );
	public class SdtFacturaElectronica_Referencia( IGxContext context );

	public class facturaelectronica_bc__default : IDataStoreHelper
	{
		public CursorDef[] getCursors( )
		{
			// key, the last three definitions, is shared by both SELECTs, the DELETE and the child
			// INSERT.
			ParDef[] header = new ParDef[] {new ParDef("FEIDDocTipoCFE"), new ParDef("FEIDDocSerie"), new ParDef("FEIDDocNro"), new ParDef("FEEMIRUCEmisor"), new ParDef("FEEMICdgDGISucur"), new ParDef("FEError"), new ParDef("FEEstadoEntreEmpresas"), new ParDef("EmpresaId"), new ParDef("FEFechaAlta"), new ParDef("FECabId")};
			ParDef[] key = header[7..];
			return new CursorDef[] {
				new CursorDef("BC00022", "SELECT FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEEMIRUCEmisor, FEEMICdgDGISucur, FEError, FEEstadoEntreEmpresas FROM FacturaElectronica WHERE EmpresaId = @EmpresaId AND FEFechaAlta = @FEFechaAlta AND FECabId = @FECabId", key),
				new CursorDef("BC00023", "SELECT FERechazoEEMotivo, FERechazoEEGlosa, FERechazoEEDescripcion FROM FacturaElectronicaMotivoDeRechazoEE WHERE EmpresaId = @EmpresaId AND FEFechaAlta = @FEFechaAlta AND FECabId = @FECabId ORDER BY FERechazoEEMotivo", key),
				new CursorDef("BC00024", "INSERT INTO FacturaElectronica(FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEEMIRUCEmisor, FEEMICdgDGISucur, FEError, FEEstadoEntreEmpresas, EmpresaId, FEFechaAlta) VALUES(@FEIDDocTipoCFE, @FEIDDocSerie, @FEIDDocNro, @FEEMIRUCEmisor, @FEEMICdgDGISucur, @FEError, @FEEstadoEntreEmpresas, @EmpresaId, @FEFechaAlta) RETURNING FECabId", header[..9]),
				new CursorDef("BC00025", "UPDATE FacturaElectronica SET FEIDDocTipoCFE=@FEIDDocTipoCFE, FEIDDocSerie=@FEIDDocSerie, FEIDDocNro=@FEIDDocNro, FEEMIRUCEmisor=@FEEMIRUCEmisor, FEEMICdgDGISucur=@FEEMICdgDGISucur, FEError=@FEError, FEEstadoEntreEmpresas=@FEEstadoEntreEmpresas WHERE EmpresaId = @EmpresaId AND FEFechaAlta = @FEFechaAlta AND FECabId = @FECabId", header),
				new CursorDef("BC00026", "DELETE FROM FacturaElectronicaMotivoDeRechazoEE WHERE EmpresaId = @EmpresaId AND FEFechaAlta = @FEFechaAlta AND FECabId = @FECabId", key),
				new CursorDef("BC00027", "INSERT INTO FacturaElectronicaMotivoDeRechazoEE VALUES(@EmpresaId, @FEFechaAlta, @FECabId, @FERechazoEEMotivo, @FERechazoEEGlosa, @FERechazoEEDescripcion)", new ParDef[] {key[0], key[1], key[2], new ParDef("FERechazoEEMotivo"), new ParDef("FERechazoEEGlosa"), new ParDef("FERechazoEEDescripcion")})
			};
		}

		/// <summary>
		/// Column ids are 1-based in SELECT-list order. buf[0] is the SdtFacturaElectronica given
		/// to the DataStoreProvider.
		/// </summary>
		public void getResults( int cursor , IFieldGetter rslt , Object[] buf )
		{
			SdtFacturaElectronica bc = (SdtFacturaElectronica)buf[0];
			switch ( cursor )
			{
				case 0 :
					bc.gxTpr_Feiddoctipocfe = rslt.getShort(1) ;
					bc.gxTpr_Feiddocserie = rslt.getString(2) ;
					bc.gxTpr_Feiddocnro = rslt.getInt(3) ;
					bc.gxTpr_Feemirucemisor = rslt.getLong(4) ;
					bc.gxTpr_Feemicdgdgisucur = rslt.getShort(5) ;
					bc.gxTpr_Feerror = rslt.getString(6) ;
					bc.gxTpr_Feestadoentreempresas = rslt.getString(7) ;
					return;
				case 1 :
					bc.gxTpr_Motivoderechazoee.Add(new SdtFacturaElectronica_MotivoDeRechazoEE(null) {gxTpr_Ferechazoeemotivo = rslt.getString(1), gxTpr_Ferechazoeeglosa = rslt.getString(2), gxTpr_Ferechazoeedescripcion = rslt.getString(3)}, 0);
					return;
				case 2 :
					bc.gxTpr_Fecabid = rslt.getLong(1) ;
					return;
			}
		}
	}
}
