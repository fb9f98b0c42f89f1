// A small stand-in for the GeneXus .NET runtime, written from this project's calls; database work is handed to Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Data;
using Npgsql;

namespace GeneXus.Configuration
{
	public class Config
	{
		/// <summary>
		/// Settings come from environment variables here, and an unset one gives an empty string
		/// and false. The GeneXus runtime reads them from the application's configuration instead.
		/// </summary>
		public static bool GetValueOf( string key, out string value )
		{
			value = Environment.GetEnvironmentVariable( key ) ?? "";
			return value != "";
		}
	}
}

namespace GeneXus.Application
{
	public interface IGxContext
	{
		int Gx_err { get; set; }
		string GetMessage( string id, string language );
		void CloseConnections( );
		string GetPhysicalPath( );
		GxDataStore GetDataStore( string name );
	}

	public class GxContext : IGxContext
	{
		GxDataStore dsDefault;
		public int Gx_err { get; set; }
		/// <summary>
		/// A message id comes back unchanged in this stub, whereas the GeneXus context returns the
		/// text of that message for the language.
		/// </summary>
		public string GetMessage( string id, string language ) => id;
		public void CloseConnections( ) => dsDefault?.Connection.Close( );
		public string GetPhysicalPath( ) => AppContext.BaseDirectory;
		public GxDataStore GetDataStore( string name )
		{
			if ( dsDefault == null )
			{
				GeneXus.Configuration.Config.GetValueOf( "GX_CONNECTION", out string connection );
				dsDefault = new GxDataStore { Connection = new NpgsqlConnection( connection == "" ? "Host=localhost;Username=postgres;Password=postgres;Database=fe" : connection ) };
			}
			return dsDefault;
		}
	}
}

namespace GeneXus.Data
{
	public class GxDataStore
	{
		public DbConnection Connection;
		public SmartCacheProvider SmartCacheProvider = new SmartCacheProvider( );
	}

	public class SmartCacheProvider
	{
		// This stand-in keeps no query cache, so there is nothing to invalidate.
		public void SetUpdated( string table ) { }
	}
}

namespace GeneXus.Procedure
{
	public class GXProcedure
	{
		public IGxContext context;
		protected bool IsMain;
		protected GxDataStore dsDefault;
		public virtual void initialize( ) { }
		protected void exitApplication( ) { }
	}
}

namespace GeneXus.Data.NTier
{
	public interface IDataStoreHelper
	{
		CursorDef[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
	}

	public class CursorDef
	{
		public string Stmt;
		public ParDef[] Parms;
		public CursorDef( string name, string stmt, ParDef[] parms ) { Stmt = stmt; Parms = parms; }
	}

	public class ParDef
	{
		public string Name;
		public bool Nullable;
		public ParDef( string name ) { Name = name; }
	}

	public interface IFieldGetter
	{
		long getLong( int id );
		int getInt( int id );
		short getShort( int id );
		string getString( int id );
		bool getBool( int id );
		DateTime getDateTime( int id );
		bool wasNull( int id );
	}

	class FieldGetter : IFieldGetter
	{
		readonly object[] row;
		public FieldGetter( object[] row ) { this.row = row; }
		T Get<T>( int id ) => wasNull( id ) ? default : (T)row[id - 1];
		public long getLong( int id ) => Get<long>( id );
		public int getInt( int id ) => Get<int>( id );
		public short getShort( int id ) => Get<short>( id );
		public string getString( int id ) => Get<string>( id ) ?? "";
		public bool getBool( int id ) => Get<bool>( id );
		public DateTime getDateTime( int id ) => row[id - 1] is DateOnly date ? date.ToDateTime( TimeOnly.MinValue ) : Get<DateTime>( id );
		public bool wasNull( int id ) => row[id - 1] is DBNull;
	}

	public class DataStoreProvider
	{
		readonly IGxContext context;
		readonly IDataStoreHelper helper;
		readonly CursorDef[] cursors;
		readonly Object[][] buffers;
		readonly Queue<object[]>[] rows;
		readonly int[] status;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors( );
			rows = new Queue<object[]>[cursors.Length];
			status = new int[cursors.Length];
		}

		public void execute( int cursor ) => execute( cursor, new Object[0] );

		public void execute( int cursor, Object[] parms )
		{
			DbConnection connection = context.GetDataStore( "Default" ).Connection;
			if ( connection.State != ConnectionState.Open )
				connection.Open( );
			using NpgsqlCommand command = new NpgsqlCommand( cursors[cursor].Stmt, (NpgsqlConnection)connection );
			int i = 0;
			foreach ( ParDef def in cursors[cursor].Parms )
			{
				bool isNull = def.Nullable && (bool)parms[i++];
				command.Parameters.AddWithValue( def.Name, isNull ? DBNull.Value : parms[i] );
				i++;
			}
			rows[cursor] = new Queue<object[]>( );
			try
			{
				using NpgsqlDataReader reader = command.ExecuteReader( );
				while ( reader.Read( ) )
				{
					object[] row = new object[reader.FieldCount];
					reader.GetValues( row );
					rows[cursor].Enqueue( row );
				}
				status[cursor] = 0;
				if ( reader.FieldCount > 0 )
					readNext( cursor );
			}
			catch ( PostgresException e ) when ( e.SqlState == PostgresErrorCodes.UniqueViolation )
			{
				status[cursor] = 1;
			}
		}

		public void readNext( int cursor )
		{
			status[cursor] = rows[cursor].Count == 0 ? 101 : 0;
			if ( status[cursor] == 0 )
				helper.getResults( cursor, new FieldGetter( rows[cursor].Dequeue( ) ), buffers[cursor] );
		}

		public int getStatus( int cursor ) => status[cursor];

		public void close( int cursor ) => rows[cursor] = null;
	}
}

namespace GeneXus.Utils
{
	public class GxSimpleCollection
	{
		readonly List<object> items = new List<object>( );
		public object Item( int index ) => items[index - 1];
		public void Add( object item, int index ) => items.Insert( index == 0 ? items.Count : index - 1, item );
		public int Count => items.Count;
	}

	public class GxObjectCollection : GxSimpleCollection
	{
		public GxObjectCollection( IGxContext context, string type, string nameSpace, string className, string assembly ) { }
	}

	public class StringUtil
	{
		public static int StrCmp( string left, string right ) => string.CompareOrdinal( left.TrimEnd( ), right.TrimEnd( ) );
		public static string Trim( string text ) => text.Trim( );
		public static string Str( decimal value, int length, int decimals )
		{
			string text = Math.Round( value, decimals ).ToString( "F" + decimals, CultureInfo.InvariantCulture );
			return text.Length > length ? new string( '*', length ) : text.PadLeft( length );
		}
		public static string NewLine( ) => Environment.NewLine;
	}

	public class NumberUtil
	{
		public static decimal Val( string text ) => decimal.TryParse( text.Trim( ), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value ) ? value : 0;
	}

	public class FileUtil
	{
		public static string GetFileType( string path ) => Path.GetExtension( path ).TrimStart( '.' );
		public static string GetFileName( string path ) => Path.GetFileNameWithoutExtension( path );
	}

	public class DateTimeUtil
	{
		public static DateTime Today( IGxContext context ) => DateTime.Today;
	}

	public class GxFile
	{
		public GxFile( string baseDirectory ) { }
	}
}

namespace GeneXus.XML
{
	public class GXXMLReader
	{
		List<XElement> elements = new List<XElement>( );
		int position = -1;
		public GXXMLReader( string baseDirectory ) { }
		public void OpenFromString( string xml )
		{
			elements = XDocument.Parse( xml, LoadOptions.PreserveWhitespace ).Descendants( ).ToList( );
			position = -1;
		}
		/// <summary>
		/// Only elements are visited, each once, in document order. The GeneXus reader also stops
		/// on end tags.
		/// </summary>
		public short Read( ) => (short)( ++position < elements.Count ? 1 : 0 );
		public string LocalName => elements[position].Name.LocalName;
		public string Value => elements[position].Value;
		public string ReadRawXML( )
		{
			XElement element = elements[position];
			position += element.Descendants( ).Count( );
			return element.ToString( SaveOptions.DisableFormatting );
		}
		public void Close( ) => elements.Clear( );
	}
}
