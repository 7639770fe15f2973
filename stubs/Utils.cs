/* Stand-in for the GeneXus .NET runtime's utilities, written from what the procedures call. */
using System;
using System.Collections.Generic;
using GeneXus.Application;
using GeneXus.Data.NTier;

namespace GeneXus.Utils
{
   /* The messages a procedure gives its caller. */
   public class msglist : List<string>
   {
      public void addItem( string text )
      {
         Add( text);
      }

   }

   public class StringUtil
   {
      public static int StrCmp( string s1 ,
                                string s2 )
      {
         return string.CompareOrdinal( s1, s2) ;
      }

      public static string RTrim( string s )
      {
         return ( s ?? "" ).TrimEnd( ' ') ;
      }

   }

   public class GXUtil
   {
      /// <summary>
      /// This stub writes the category and the exception to standard error, unlike GeneXus, which
      /// sends them to its log.
      /// </summary>
      public static void SaveToEventLog( string category ,
                                         Exception e )
      {
         Console.Error.WriteLine( category + ": " + e);
      }

   }

   public class DateTimeUtil
   {
      /* The database server's time. */
      public static DateTime ServerNow( IGxContext context ,
                                        IDataStoreProvider provider )
      {
         using ( Npgsql.NpgsqlCommand cmd = ((DataStoreProvider)provider).DataStore.Command( "SELECT LOCALTIMESTAMP") )
         {
            return (DateTime)(cmd.ExecuteScalar( )) ;
         }
      }

   }

}
