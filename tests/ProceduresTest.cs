/* The procedures, called as the web application calls them (see example/Program.cs), against the database.
   The tests of one class run one at a time: a new board's TABL_ID is the highest plus one. */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using GeneXus.Application;
using GeneXus.Data.NTier;
using Npgsql;
using Xunit;

namespace GeneXus.Programs
{
   public class ProceduresTest
   {
      /// <summary>
      /// The tests' own connection string is the "Default" entry of the same datastores.json that
      /// DataStoreUtil.LoadDataStores reads for the procedures, so the direct checks and the
      /// procedures see one database. A missing file or key fails the whole class when it is first
      /// used.
      /// </summary>
      private static string connectionString = JsonSerializer.Deserialize<Dictionary<string, string>>( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "datastores.json")))["Default"] ;

      /* A context with a user of its own signed in, so that runs don't collide. */
      private static IGxContext SignIn( out string user )
      {
         // A GUID's "N" form is 32 hex digits, so the user is "t" plus the first 30 of them, 31
         // characters in all. Boards filters on this user, so it sees only this test's rows.
         user = "t" + Guid.NewGuid( ).ToString( "N").Substring( 0, 30);
         IGxContext context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         // Boards later expects this same value in TABL_USUARIO, so the procedure must take the
         // owner from this session key and not from an argument.
         context.GetSession( ).Set( "SES_CODIGO_USUARIO", user);
         return context ;
      }

      private static int Register( IGxContext context ,
                                   long id ,
                                   string name ,
                                   string color ,
                                   string mode )
      {
         // The message list belongs to the context and is shared by every call on it. Without
         // this, a second Register in one test would also show the first call's messages.
         context.GX_msglist.Clear( );
         // The description is always "de " plus the name, and the row assertions expect exactly
         // that value.
         int coderror = new prc_act_registrar_panel( context).executeUdp( id, name, "de " + name, color, mode);
         // This disposes each data store's connection, so anything the procedure left uncommitted
         // is rolled back and is never seen by Boards. The next Register then opens a new
         // connection.
         context.CloseConnections( );
         return coderror ;
      }

      /* The user's boards by TABL_ID: id, name, description, colour, user, state, and whether the time is the server's of this last minute. */
      private static List<Object[]> Boards( string user )
      {
         List<Object[]> boards = new List<Object[]>( );
         using ( NpgsqlConnection connection = new NpgsqlConnection( connectionString) )
         {
            connection.Open( );
            // The last column is true only when TABL_FECHA falls within the minute before the
            // server's current time, so the tests check the stored date without knowing its exact
            // value. Ordering by TABL_ID puts the boards in the order they were inserted.
            NpgsqlCommand cmd = new NpgsqlCommand( "SELECT TABL_ID, TABL_NOMBRE, TABL_DESCRIPCION, TABL_COLOR, TABL_USUARIO, TABL_EST_REG, LOCALTIMESTAMP - TABL_FECHA BETWEEN '0' AND '1 minute' FROM TBCNFTAB10 WHERE TABL_USUARIO = $1 ORDER BY TABL_ID", connection);
            cmd.Parameters.Add( new NpgsqlParameter { Value = user });
            using ( NpgsqlDataReader reader = cmd.ExecuteReader( ) )
            {
               while ( reader.Read( ) )
               {
                  Object[] row = new Object[reader.FieldCount];
                  reader.GetValues( row);
                  boards.Add( row);
               }
            }
         }
         return boards ;
      }

      private static long HighestId( )
      {
         using ( NpgsqlConnection connection = new NpgsqlConnection( connectionString) )
         {
            connection.Open( );
            // COALESCE makes an empty table give 0, so the first board's expected TABL_ID is 1.
            return (long)(new NpgsqlCommand( "SELECT COALESCE(MAX(TABL_ID), 0) FROM TBCNFTAB10", connection).ExecuteScalar( )) ;
         }
      }

      [Fact]
      public void RegistersNewBoardOfSignedInUser( )
      {
         IGxContext context = SignIn( out string user);
         // The highest TABL_ID is read before registering so that the new id can be predicted. For
         // example, if the highest is 41, the row must have TABL_ID 42.
         long highest = HighestId( );
         Assert.Equal( 0, Register( context, 0, "Ventas", "#ff0000", "INS"));
         Assert.Equal( new[] {"El tablero <B>Ventas</B> ha sido registrado satisfactoriamente [[success]]"}, context.GX_msglist);
         Assert.Equal( new Object[] {highest + 1, "Ventas", "de Ventas", "#ff0000", user, "A", true}, Assert.Single( Boards( user)));
      }

      [Fact]
      public void EditsBoard( )
      {
         IGxContext context = SignIn( out string user);
         Register( context, 0, "Ventas", "#ff0000", "INS");
         // Register returns only the error code, so the new board's id is read back from the
         // database.
         long id = (long)(Boards( user)[0][0]);
         Assert.Equal( 0, Register( context, id, "Compras", "#00ff00", "UPD"));
         Assert.Equal( new[] {"Los datos del tablero <B>Compras</B> ha sido guardado satisfactoriamente [[success]]"}, context.GX_msglist);
         Assert.Equal( new Object[] {id, "Compras", "de Compras", "#00ff00", user, "A", true}, Assert.Single( Boards( user)));
      }

      [Fact]
      public void RegistersBoardInBackground( )
      {
         IGxContext context = SignIn( out string user);
         // executeSubmit returns before the insert has run, so the coderror it gives is not
         // checked.
         new prc_act_registrar_panel( context).executeSubmit( 0, "Fondo", "de Fondo", "#0000ff", "INS", out int coderror);
         // This polls up to 100 times at 100 ms, about ten seconds, and stops as soon as a row
         // appears. If no row appears, Assert.Single fails.
         for ( int i = 0 ; i < 100 && Boards( user).Count == 0 ; i++ )
         {
            Thread.Sleep( 100);
         }
         Assert.Equal( "Fondo", Assert.Single( Boards( user))[1]);
      }

      [Fact]
      public void BuildsModalHeader( )
      {
         // The context is bare, with no data stores loaded and no user in the session.
         new prc_act_txt_cabecera( new GxContext( )).execute( "Nuevo tablero", out string html);
         Assert.Equal( "<button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\"><span aria-hidden=\"true\">&times;</span></button><h4 class=\"modal-title\" id=\"myModalLabel\">Nuevo tablero</h4>", html);
      }

      [Fact]
      public void RefusesBlankNameAndNameOfAnotherBoardOfSameUser( )
      {
         IGxContext context = SignIn( out string user);
         // A name of only spaces counts as blank and gives code 1, and nothing is inserted.
         Assert.Equal( 1, Register( context, 0, "  ", "#ff0000", "INS"));
         Assert.Equal( new[] {"Ingrese el <B>Titulo del tablero</B> [[danger]]"}, context.GX_msglist);
         Assert.Empty( Boards( user));
         Register( context, 0, "Ventas", "#ff0000", "INS");
         Assert.Equal( 2, Register( context, 0, "Ventas", "#00ff00", "INS"));
         Assert.Equal( new[] {"El tablero <B>Ventas</B> ya existe [[danger]]"}, context.GX_msglist);
         Register( context, 0, "Compras", "#ff0000", "INS");
         long[] ids = { (long)(Boards( user)[0][0]), (long)(Boards( user)[1][0]) };
         // Renaming the second board to the first board's name gives code 2. Updating the first
         // board with its own name in the next step gives 0, so the duplicate check leaves out the
         // board being updated.
         Assert.Equal( 2, Register( context, ids[1], "Ventas", "#00ff00", "UPD"));
         Assert.Equal( 0, Register( context, ids[0], "Ventas", "#00ff00", "UPD"));
         // The same name is accepted for a different user, so names are unique only within one
         // user's boards.
         Assert.Equal( 0, Register( SignIn( out string other), 0, "Ventas", "#ff0000", "INS"));
         Assert.Equal( new[] {"Ventas", "Compras"}, Boards( user).ConvertAll( b => (string)(b[1])));
      }

      [Fact]
      public void ReportsMissingBoardAndDatabaseError( )
      {
         IGxContext context = SignIn( out string user);
         Assert.Equal( 4, Register( context, -1, "Ventas", "#ff0000", "UPD"));
         Assert.Equal( new[] {"Tablero no encontrado [[danger]]"}, context.GX_msglist);
         // A colour of 21 characters is too long for the column, so the insert fails and gives
         // code 3. The message carries PostgreSQL's SqlState and its error text.
         Assert.Equal( 3, Register( context, 0, "Ventas", new string( 'f', 21), "INS"));
         Assert.Equal( new[] {"22001: value too long for type character varying(20) [[danger]]"}, context.GX_msglist);
         using ( NpgsqlConnection connection = new NpgsqlConnection( connectionString) )
         {
            /* Another registration takes the next TABL_ID while this one runs: its insert waits, then fails. */
            connection.Open( );
            NpgsqlTransaction other = connection.BeginTransaction( );
            // The uncommitted insert holds the next TABL_ID, so the procedure's insert of that
            // same id must wait for this transaction.
            new NpgsqlCommand( "INSERT INTO TBCNFTAB10 (TABL_ID) SELECT COALESCE(MAX(TABL_ID), 0) + 1 FROM TBCNFTAB10", connection, other).ExecuteNonQuery( );
            Task<int> register = Task.Run( ( ) => Register( context, 0, "Ventas", "#ff0000", "INS"));
            // This waits until PostgreSQL shows a lock that has not been granted, which means the
            // registration is blocked. It also stops if the registration has already finished.
            while ( !register.IsCompleted && (long)(new NpgsqlCommand( "SELECT COUNT(*) FROM pg_locks WHERE NOT granted", connection, other).ExecuteScalar( )) == 0 )
            {
               Thread.Sleep( 100);
            }
            // Once this commit is made, the waiting insert fails with a unique violation. The stub
            // reports this as status 1, and the procedure returns code 3 with the GXM_noupdate
            // text.
            other.Commit( );
            Assert.Equal( 3, register.Result);
         }
         Assert.Equal( new[] {"El registro no pudo ser actualizado [[danger]]"}, context.GX_msglist);
         Assert.Empty( Boards( user));
      }

   }

}
