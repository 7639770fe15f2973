/* Stand-in for the GeneXus .NET runtime's data stores and cursor provider, written from what the
   procedures call: the data stores talk to PostgreSQL through Npgsql. */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using GeneXus.Application;
using Npgsql;

namespace GeneXus.Data.NTier
{
   public class SmartCacheProvider
   {
      private Dictionary<string, DateTime> updated = new Dictionary<string, DateTime>( ) ;

      public void SetUpdated( string table )
      {
         updated[table] = DateTime.Now;
      }

   }

   public interface IGxDataStore
   {
      SmartCacheProvider SmartCacheProvider { get; }
   }

   /* One connection and its transaction, opened when first used. */
   public class GxDataStore : IGxDataStore
   {
      private string connectionString ;
      private NpgsqlConnection connection ;
      private NpgsqlTransaction transaction ;

      public GxDataStore( string connectionString )
      {
         this.connectionString = connectionString;
      }

      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider( ) ;

      internal NpgsqlCommand Command( string sql )
      {
         if ( connection == null )
         {
            connection = new NpgsqlConnection( connectionString);
            connection.Open( );
         }
         if ( transaction == null )
         {
            transaction = connection.BeginTransaction( );
         }
         return new NpgsqlCommand( sql, connection, transaction) ;
      }

      internal void Commit( )
      {
         transaction?.Commit( );
         transaction = null;
      }

      internal void Close( )
      {
         connection?.Dispose( );
         connection = null;
         transaction = null;
      }

   }

   public class DataStoreUtil
   {
      /* Reads the data stores' connection strings from datastores.json beside the program. */
      public static void LoadDataStores( IGxContext context )
      {
         string settings = File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "datastores.json"));
         foreach ( KeyValuePair<string, string> ds in JsonSerializer.Deserialize<Dictionary<string, string>>( settings) )
         {
            ((GxContext)context).DataStores[ds.Key] = new GxDataStore( ds.Value);
         }
      }

   }

   /* A cursor helper: the SQL of each cursor, in the order the procedure numbers them ($1, $2 ... take
      the values that are not NULL flags), and the data store it runs on. */
   public interface IDataStoreHelper
   {
      string getDataStoreName( ) ;

      string[] getCursors( ) ;

   }

   public interface IDataStoreProvider
   {
      void execute( int cursor ) ;

      void execute( int cursor ,
                    Object[] parms ) ;

      int getStatus( int cursor ) ;

      void readNext( int cursor ) ;

      void close( int cursor ) ;

   }

   /* Runs a helper's cursors. A parameter that is a bool stands before its value and means "store NULL".
      A cursor with buffers is a query: its rows are read at once (a command may run while its loop is
      open), and each buffer gets its column of the current row; a bool[] buffer gets whether the value
      before it was NULL. Status: 0 a row or done, 101 no more rows, 1 duplicate key. */
   public class DataStoreProvider : IDataStoreProvider
   {
      internal GxDataStore DataStore ;
      private string[] cursors ;
      private Object[][] buffers ;
      private int[] status ;
      private List<Object[]>[] rows ;
      private int[] position ;

      public DataStoreProvider( IGxContext context ,
                                IDataStoreHelper helper ,
                                Object[][] buffers )
      {
         DataStore = (GxDataStore)(context.GetDataStore( helper.getDataStoreName( )));
         cursors = helper.getCursors( );
         this.buffers = buffers;
         status = new int[cursors.Length];
         rows = new List<Object[]>[cursors.Length];
         position = new int[cursors.Length];
      }

      public void execute( int cursor )
      {
         execute( cursor, new Object[] {});
      }

      public void execute( int cursor ,
                           Object[] parms )
      {
         using ( NpgsqlCommand cmd = DataStore.Command( cursors[cursor]) )
         {
            for ( int i = 0 ; i < parms.Length ; i++ )
            {
               bool isNull = false;
               if ( parms[i] is bool )
               {
                  isNull = (bool)(parms[i++]);
               }
               cmd.Parameters.Add( new NpgsqlParameter { Value = isNull ? DBNull.Value : parms[i] });
            }
            status[cursor] = 0;
            if ( buffers[cursor].Length == 0 )
            {
               try
               {
                  cmd.ExecuteNonQuery( );
               }
               catch ( PostgresException e ) when ( e.SqlState == PostgresErrorCodes.UniqueViolation )
               {
                  status[cursor] = 1;
               }
               return;
            }
            rows[cursor] = new List<Object[]>( );
            using ( NpgsqlDataReader reader = cmd.ExecuteReader( ) )
            {
               while ( reader.Read( ) )
               {
                  Object[] row = new Object[reader.FieldCount];
                  reader.GetValues( row);
                  rows[cursor].Add( row);
               }
            }
         }
         position[cursor] = -1;
         readNext( cursor);
      }

      public int getStatus( int cursor )
      {
         return status[cursor] ;
      }

      public void readNext( int cursor )
      {
         position[cursor]++;
         if ( position[cursor] >= rows[cursor].Count )
         {
            status[cursor] = 101;
            return;
         }
         Object[] row = rows[cursor][position[cursor]];
         int column = 0;
         foreach ( Array buffer in buffers[cursor] )
         {
            if ( buffer is bool[] )
            {
               buffer.SetValue( row[column - 1] is DBNull, 0);
            }
            else
            {
               Type type = buffer.GetType( ).GetElementType( );
               Object value = row[column++];
               buffer.SetValue( value is DBNull ? ( type == typeof( string ) ? "" : Activator.CreateInstance( type) ) : Convert.ChangeType( value, type), 0);
            }
         }
      }

      public void close( int cursor )
      {
         rows[cursor] = null;
      }

   }

}
