/* Plays the web application's part: signs a user into the session and calls the procedures.
   Arguments: user, mode (INS or UPD), TABL_ID, name, description, colour. */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;

namespace GeneXus.Programs
{
   public class example
   {
      public static void Main( string[] args )
      {
         IGxContext context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         // The procedure reads the user from SES_CODIGO_USUARIO, and the tests show each board
         // being stored under that user, so it is set before any call.
         context.GetSession( ).Set( "SES_CODIGO_USUARIO", args[0]);
         // The procedure takes its arguments in a different order from the command line: TABL_ID,
         // name, description, colour, then mode.
         new prc_act_registrar_panel( context).execute( long.Parse( args[2]), args[3], args[4], args[5], args[1], out int coderror);
         Console.WriteLine( "coderror " + coderror);
         foreach ( string message in context.GX_msglist )
         {
            Console.WriteLine( message);
         }
         Console.WriteLine( new prc_act_txt_cabecera( context).executeUdp( args[3]));
         context.CloseConnections( );
      }

   }

}
