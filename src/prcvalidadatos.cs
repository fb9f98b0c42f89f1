// Procedure prcvalidadatos: loads a stored CFE and checks its TipoCFE and Serie against the DGI format.
using System;
using System.Text.RegularExpressions;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
	public class prcvalidadatos : GXProcedure
	{
		public prcvalidadatos( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		/// <summary>
		/// A key with no row is not reported as such: Load then leaves TipoCFE 0 and Serie empty,
		/// so both checks fail. Messages are joined with a trailing space and trimmed, so TipoCFE
		/// 999 with Serie "ABC" gives two sentences. aP4_error is true exactly when that text is
		/// not empty.
		/// </summary>
		public void execute( long aP0_EmpresaId , DateTime aP1_FEFechaAlta , long aP2_FECabId , out string aP3_errDescripcion , out bool aP4_error )
		{
			SdtFacturaElectronica AV8FacturaElectronica = new SdtFacturaElectronica(context);
			AV8FacturaElectronica.Load(aP0_EmpresaId, aP1_FEFechaAlta, aP2_FECabId);
			aP3_errDescripcion = "";
			if ( Array.IndexOf( new short[] {101, 102, 103, 111, 112, 113, 121, 122, 123, 124, 131, 132, 133, 141, 142, 143, 151, 152, 153, 181, 182}, AV8FacturaElectronica.gxTpr_Feiddoctipocfe) < 0 )
			{
				aP3_errDescripcion += "TipoCFE " + AV8FacturaElectronica.gxTpr_Feiddoctipocfe + " no es un tipo de CFE valido. ";
			}
			// The whole Serie must match: "A" and "AB" pass, while "", "a" and "ABC" fail.
			if ( ! Regex.IsMatch( AV8FacturaElectronica.gxTpr_Feiddocserie, "^[A-Z]{1,2}$") )
			{
				aP3_errDescripcion += "Serie '" + AV8FacturaElectronica.gxTpr_Feiddocserie + "' debe ser una o dos letras mayusculas. ";
			}
			aP3_errDescripcion = aP3_errDescripcion.Trim( );
			aP4_error = ( aP3_errDescripcion != "" );
		}
	}
}
