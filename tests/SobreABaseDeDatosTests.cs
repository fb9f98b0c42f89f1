// Tests of sobreabasededatos against database fe, started by db/setup.sh; each test starts from emptied tables.
using System;
using System.Data;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Utils;
using Npgsql;
using Xunit;

public class SobreABaseDeDatosTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so every test starts with empty tables and
	/// restarted identities. This is why later tests can expect FECabId 1 and 2.
	/// </summary>
	public SobreABaseDeDatosTests( ) => Sql( "TRUNCATE FacturaElectronica, FacturaElectronicaMotivoDeRechazoEE, FEFacturaFirmas, SobreEE, Sucursal RESTART IDENTITY");

	static object Sql( string sql )
	{
		using NpgsqlConnection connection = new NpgsqlConnection( "Host=localhost;Username=postgres;Password=postgres;Database=fe");
		connection.Open( );
		// ExecuteScalar gives the first column of the first row, so count(*) comes back as a long,
		// hence 2L and 1L.
		return new NpgsqlCommand( sql, connection).ExecuteScalar( );
	}

	/// <summary>
	/// Every CFE has the same emitter RUC and branch code 3, so CFEs differ only by type, serie and
	/// number.
	/// </summary>
	static string Cfe( int tipoCfe, string serie, int nro ) => $"<CFE><eFact><Encabezado><IdDoc><TipoCFE>{tipoCfe}</TipoCFE><Serie>{serie}</Serie><Nro>{nro}</Nro></IdDoc><Emisor><RUCEmisor>210475730011</RUCEmisor><CdgDGISucur>3</CdgDGISucur></Emisor></Encabezado></eFact></CFE>";

	static GxSimpleCollection Run( sobreabasededatos procedure, long sobreEEId, out string errorMsg, params string[] cfes )
	{
		// The company id is always 1, and all CFEs are concatenated inside one EnvioCFE envelope.
		procedure.execute( 1, sobreEEId, "<EnvioCFE>" + string.Concat( cfes) + "</EnvioCFE>", out GxSimpleCollection colFECabid, out errorMsg);
		return colFECabid;
	}

	[Fact]
	public void StoresNewCfesAndRegistersTheirBranch( )
	{
		// Branch ids 4 and 1 belong to company 2. The new branch of company 1 gets 5, one above
		// the highest id of any company, with DGI code 3.
		Sql( "INSERT INTO Sucursal (EmpresaId, SucursalId, SucursalCodDgiSuc) VALUES (2, 4, 9), (2, 1, 8)");
		GxSimpleCollection ids = Run( new sobreabasededatos( ), 0, out string errorMsg, Cfe( 111, "A", 1), Cfe( 101, "A", 2));
		Assert.Equal( "", errorMsg);
		Assert.Equal( 2, ids.Count);
		Assert.Equal( 2L, Sql( "SELECT count(*) FROM FacturaElectronica WHERE EmpresaId = 1"));
		Assert.Equal( "5:3", Sql( "SELECT string_agg(SucursalId || ':' || SucursalCodDgiSuc, ',') FROM Sucursal WHERE EmpresaId = 1"));
	}

	[Fact]
	public void AFailedSaveIsReportedWithTheCfeNumber( )
	{
		// Serie "ABC" makes the second CFE fail. The first CFE is still stored and returned, and
		// the message starts with the failing CFE's position, 2.
		GxSimpleCollection ids = Run( new sobreabasededatos( ), 0, out string errorMsg, Cfe( 111, "A", 1), Cfe( 111, "ABC", 2));
		Assert.Equal( 1, ids.Count);
		Assert.StartsWith( "2-", errorMsg);
		Assert.Equal( 1L, Sql( "SELECT count(*) FROM FacturaElectronica"));
	}

	[Fact]
	public void RejectsAnInvalidCfeFromAnotherCompany( )
	{
		// This inserts a SobreEE row for company 1 and envelope 7. Under it, the valid CFE gets an
		// empty state, while type 999 is stored with state BE, an error text and rejection reason
		// E05.
		Sql( "INSERT INTO SobreEE VALUES (1, 7, false)");
		GxSimpleCollection ids = Run( new sobreabasededatos( ), 7, out _, Cfe( 111, "A", 1), Cfe( 999, "A", 2));
		Assert.Equal( 2, ids.Count);
		Assert.Equal( "", Sql( "SELECT FEEstadoEntreEmpresas FROM FacturaElectronica WHERE FEIDDocNro = 1"));
		Assert.Equal( "BE", Sql( "SELECT FEEstadoEntreEmpresas FROM FacturaElectronica WHERE FEIDDocNro = 2 AND FEError <> ''"));
		Assert.Equal( "E05", Sql( "SELECT string_agg(FERechazoEEMotivo, ',') FROM FacturaElectronicaMotivoDeRechazoEE"));
	}

	[Fact]
	public void FlagsTheEnvelopeOfAnExistingCfe( )
	{
		Sql( "INSERT INTO SobreEE VALUES (1, 7, false)");
		Run( new sobreabasededatos( ), 7, out _, Cfe( 111, "A", 1));
		// Sending the same CFE again adds no row and returns no id, and it marks the envelope's
		// SobreEECmpYaExiste.
		GxSimpleCollection ids = Run( new sobreabasededatos( ), 7, out _, Cfe( 111, "A", 1));
		Assert.Equal( 0, ids.Count);
		Assert.Equal( 1L, Sql( "SELECT count(*) FROM FacturaElectronica"));
		Assert.Equal( true, Sql( "SELECT SobreEECmpYaExiste FROM SobreEE"));
	}

	[Fact]
	public void StoresTheSignedXmlAndItsQrImage( )
	{
		Environment.SetEnvironmentVariable( "FIRMARDOCUMENTOSENTABLAEXTERNA", "S");
		Environment.SetEnvironmentVariable( "LLAMAGENERARQR", "S");
		Run( new sobreabasededatos( ), 0, out _, Cfe( 111, "A", 1));
		// Clearing the variables restores the defaults for later tests. The second CFE, sent
		// without QR generation, gets an empty image path.
		Environment.SetEnvironmentVariable( "LLAMAGENERARQR", null);
		Run( new sobreabasededatos( ), 0, out _, Cfe( 111, "A", 2));
		Environment.SetEnvironmentVariable( "FIRMARDOCUMENTOSENTABLAEXTERNA", null);
		Assert.Equal( Cfe( 111, "A", 1), Sql( "SELECT FirmaFEXMLFirmadoSinSobre FROM FEFacturaFirmas WHERE FirmaFECabID = 1"));
		Assert.True( File.Exists( (string)Sql( "SELECT FirmaFEQRImage FROM FEFacturaFirmas WHERE FirmaFECabID = 1 AND FirmaFEQRImageType = 'png'")));
		Assert.Equal( "", Sql( "SELECT FirmaFEQRImage FROM FEFacturaFirmas WHERE FirmaFECabID = 2"));
	}

	[Fact]
	public void OnlyAMainProgramClosesItsConnection( )
	{
		sobreabasededatos main = new sobreabasededatos( );
		Run( main, 0, out _, Cfe( 111, "A", 1));
		// The parameterless constructor runs as main and leaves its connection closed. A caller's
		// shared context stays open until the caller closes it.
		Assert.Equal( ConnectionState.Closed, main.context.GetDataStore( "Default").Connection.State);
		GxContext caller = new GxContext( );
		Run( new sobreabasededatos( caller), 0, out _, Cfe( 111, "A", 2));
		Assert.Equal( ConnectionState.Open, caller.GetDataStore( "Default").Connection.State);
		caller.CloseConnections( );
	}
}
