/* Stand-in for the GeneXus .NET runtime's procedures, context, session and messages,
   written from what the procedures call. */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GeneXus.Data.NTier;
using GeneXus.Utils;

namespace GeneXus.Application
{
   public abstract class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;

      protected msglist GX_msglist
      {
         get {
            return context.GX_msglist ;
         }
      }

      /* Runs the callback on another thread; the caller goes on at once. */
      protected void Submit( Action<object> callback ,
                             object state )
      {
         Task.Run( ( ) => callback( state ) );
      }

      /* The host goes on after a procedure: nothing is left to end here. */
      protected void exitApplication( )
      {
      }

      public abstract void initialize( ) ;

      public abstract void cleanup( ) ;

   }

   public interface IGxContext
   {
      int Gx_err { get; set; }

      msglist GX_msglist { get; }

      IGxDataStore GetDataStore( string name ) ;

      void SetDefaultTheme( string name ) ;

      void SetSubmitInitialConfig( IGxContext context ) ;

      string GetMessage( string id ,
                         string language ) ;

      GeneXus.Http.IGxSession GetSession( ) ;

      void CommitDataStores( string name ,
                             IDataStoreProvider provider ) ;

      void CloseConnections( ) ;

   }

   public class GxContext : IGxContext
   {
      internal Dictionary<string, GxDataStore> DataStores = new Dictionary<string, GxDataStore>( ) ;
      private GeneXus.Http.GxSession session = new GeneXus.Http.GxSession( ) ;
      private string theme ;
      private static Dictionary<string, string> messages = new Dictionary<string, string> {
         { "GXM_noupdate", "El registro no pudo ser actualizado" } } ;

      public int Gx_err { get; set; }

      public msglist GX_msglist { get; } = new msglist( ) ;

      public IGxDataStore GetDataStore( string name )
      {
         return DataStores[name] ;
      }

      public void SetDefaultTheme( string name )
      {
         theme = name;
      }

      /* A submitted procedure starts with the caller's session. */
      public void SetSubmitInitialConfig( IGxContext context )
      {
         session = new GeneXus.Http.GxSession( (GeneXus.Http.GxSession)(context.GetSession()) );
      }

      public string GetMessage( string id ,
                                string language )
      {
         return messages.TryGetValue( id, out string text) ? text : id ;
      }

      public GeneXus.Http.IGxSession GetSession( )
      {
         return session ;
      }

      public void CommitDataStores( string name ,
                                    IDataStoreProvider provider )
      {
         foreach ( GxDataStore ds in DataStores.Values )
         {
            ds.Commit( );
         }
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore ds in DataStores.Values )
         {
            ds.Close( );
         }
      }

   }

}

namespace GeneXus.Http
{
   public interface IGxSession
   {
      string Get( string key ) ;

      void Set( string key ,
                string value ) ;

   }

   /* The web session: keys and values that the host fills. */
   public class GxSession : Dictionary<string, string>, IGxSession
   {
      public GxSession( )
      {
      }

      public GxSession( GxSession values ) : base( values )
      {
      }

      public string Get( string key )
      {
         return TryGetValue( key, out string value) ? value : "" ;
      }

      public void Set( string key ,
                       string value )
      {
         this[key] = value;
      }

   }

}
