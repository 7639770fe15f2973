/*
 * Creates or edits a board row in table TBCNFTAB10 for the user code held in the web session,
 * reporting the outcome as an integer code plus messages tagged [[danger]] or [[success]]. A call
 * runs in this order: execute copies the arguments into fields, initialize binds the result
 * buffers to the cursor provider, executePrivate runs validation (S111) and then the write (S121),
 * and cleanup commits and closes. S121 writes nothing unless S111 left the code at 0. The codes
 * are 0 for success, 1 for an empty title, 2 for a duplicate title, 3 for a failed insert or any
 * exception, and 4 for a missing board. prc_act_registrar_panel__default supplies the SQL by
 * cursor index, and prc_act_txt_cabecera separately builds the HTML for a modal dialog header.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.GAM.Tools;
using GeneXus.Reorg;
using GeneXus.XML;
using GeneXus.Services;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Resources;
using GeneXus.Attributes;

namespace GeneXus.Programs
{
   public class prc_act_registrar_panel : GXProcedure
   {
      /// <summary>
      /// Used when this procedure is the main program: it creates its own context, loads the data
      /// stores and sets the theme, and IsMain later lets cleanup close the connections it opened.
      /// </summary>
      public prc_act_registrar_panel( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsAFPrivado = context.GetDataStore("AFPrivado");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("TemaAdminLTE");
      }

      /// <summary>
      /// Used when another program calls this one: it shares the caller's context, so IsMain is
      /// false and cleanup leaves the caller's connections open.
      /// </summary>
      public prc_act_registrar_panel( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsAFPrivado = context.GetDataStore("AFPrivado");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Gx_mode "INS" inserts a new board, and any other value updates the board with id
      /// aP0_TABL_ID. The error code starts at 0 and is read back only after executePrivate has
      /// finished.
      /// </summary>
      public void execute( long aP0_TABL_ID ,
                           string aP1_PANE_NOMBRE ,
                           string aP2_PANE_DESCRIPCION ,
                           string aP3_PANE_COLOR ,
                           string aP4_Gx_mode ,
                           out int aP5_coderror )
      {
         this.AV17TABL_ID = aP0_TABL_ID;
         this.AV8PANE_NOMBRE = aP1_PANE_NOMBRE;
         this.AV9PANE_DESCRIPCION = aP2_PANE_DESCRIPCION;
         this.AV10PANE_COLOR = aP3_PANE_COLOR;
         this.Gx_mode = aP4_Gx_mode;
         this.AV13coderror = 0 ;
         initialize();
         executePrivate();
         aP5_coderror=this.AV13coderror;
      }

      /// <summary>
      /// Returns the same code that execute writes to its out parameter. The out target is the
      /// aP5_coderror field.
      /// </summary>
      public int executeUdp( long aP0_TABL_ID ,
                             string aP1_PANE_NOMBRE ,
                             string aP2_PANE_DESCRIPCION ,
                             string aP3_PANE_COLOR ,
                             string aP4_Gx_mode )
      {
         execute(aP0_TABL_ID, aP1_PANE_NOMBRE, aP2_PANE_DESCRIPCION, aP3_PANE_COLOR, aP4_Gx_mode, out aP5_coderror);
         return AV13coderror ;
      }

      /// <summary>
      /// Runs the work on a separate instance through Submit. The out value is taken from this
      /// instance's AV13coderror, not from the submitted object.
      /// </summary>
      public void executeSubmit( long aP0_TABL_ID ,
                                 string aP1_PANE_NOMBRE ,
                                 string aP2_PANE_DESCRIPCION ,
                                 string aP3_PANE_COLOR ,
                                 string aP4_Gx_mode ,
                                 out int aP5_coderror )
      {
         prc_act_registrar_panel objprc_act_registrar_panel;
         objprc_act_registrar_panel = new prc_act_registrar_panel();
         objprc_act_registrar_panel.AV17TABL_ID = aP0_TABL_ID;
         objprc_act_registrar_panel.AV8PANE_NOMBRE = aP1_PANE_NOMBRE;
         objprc_act_registrar_panel.AV9PANE_DESCRIPCION = aP2_PANE_DESCRIPCION;
         objprc_act_registrar_panel.AV10PANE_COLOR = aP3_PANE_COLOR;
         objprc_act_registrar_panel.Gx_mode = aP4_Gx_mode;
         objprc_act_registrar_panel.AV13coderror = 0 ;
         objprc_act_registrar_panel.context.SetSubmitInitialConfig(context);
         objprc_act_registrar_panel.initialize();
         Submit( executePrivateCatch,objprc_act_registrar_panel);
         aP5_coderror=this.AV13coderror;
      }

      /// <summary>
      /// Writes any exception from the submitted run to the event log under "Design" and rethrows
      /// it, so the failure is not swallowed.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prc_act_registrar_panel)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         /* Optimized group. */
         AV13coderror = 0;
         // S111 sets AV13coderror to 1 or 2 when validation fails.
         S111 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         // S121 checks AV13coderror itself, so it does nothing after a validation failure.
         S121 ();
         /* End optimized group. */
         cleanup();
      }

      /// <summary>
      /// Validation. Example: user "U1" owns board 5 named "Ventas". Editing board 5 with the name
      /// "Ventas" matches no other row and passes. Inserting "Ventas" with id 0 matches row 5 and
      /// sets code 2.
      /// </summary>
      protected void S111( )
      {
         /* 'VALIDAR' Routine */
         if ( StringUtil.StrCmp(StringUtil.RTrim( AV8PANE_NOMBRE), "") == 0 )
         {
            // Returns before the session is read or the database is queried, so an empty or
            // all-blank title never reaches cursor 0.
            AV13coderror = 1;
            GX_msglist.addItem("Ingrese el <B>Titulo del tablero</B> "+"[[danger]]");
            if (true) return;
         }
         // The duplicate check is limited to boards owned by this session user, so two users may
         // use the same title.
         AV18TABL_USUARIO = AV15Websession.Get("SES_CODIGO_USUARIO");
         /* Using cursor P003X2 */
         pr_default.execute(0, new Object[] {AV18TABL_USUARIO, AV17TABL_ID, AV8PANE_NOMBRE});
         // Cursor 0 excludes the board's own id, so renaming a board to its current name is not a
         // clash. Each matching row adds another message, and any match at all leaves code 2.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A556TABL_NOMBRE = P003X2_A556TABL_NOMBRE[0];
            n556TABL_NOMBRE = P003X2_n556TABL_NOMBRE[0];
            A72TABL_USUARIO = P003X2_A72TABL_USUARIO[0];
            n72TABL_USUARIO = P003X2_n72TABL_USUARIO[0];
            A71TABL_ID = P003X2_A71TABL_ID[0];
            AV13coderror = 2;
            GX_msglist.addItem("El tablero <B>"+System.Net.WebUtility.HtmlEncode(AV8PANE_NOMBRE)+"</B> ya existe "+"[[danger]]");
            pr_default.readNext(0);
         }
         pr_default.close(0);
      }

      /// <summary>
      /// Performs the insert or update. The whole branch is wrapped in a try block, so a database
      /// exception becomes code 3 with the exception text as the message, rather than propagating.
      /// </summary>
      protected void S121( )
      {
         /* 'REGISTRAR' Routine */
         if ( AV13coderror == 0 )
         {
            try
            {
               if ( StringUtil.StrCmp(Gx_mode, "INS") == 0 )
               {
                  // If the table is empty, the loop below never runs, so the new id becomes 0 + 1
                  // = 1.
                  AV14PANE_ID = 0;
                  /* Using cursor P003X3 */
                  pr_default.execute(1);
                  // Cursor 1 returns at most the single highest TABL_ID. For example, a maximum of
                  // 41 gives a new id of 42.
                  while ( (pr_default.getStatus(1) != 101) )
                  {
                     A71TABL_ID = P003X3_A71TABL_ID[0];
                     AV14PANE_ID = A71TABL_ID;
                     /* Exiting from a For First loop. */
                     if (true) break;
                  }
                  pr_default.close(1);
                  AV14PANE_ID = AV14PANE_ID+1;
                  A71TABL_ID = AV14PANE_ID;
                  A556TABL_NOMBRE = AV8PANE_NOMBRE;
                  n556TABL_NOMBRE = false;
                  A542TABL_DESCRIPCION = AV9PANE_DESCRIPCION;
                  n542TABL_DESCRIPCION = false;
                  A541TABL_COLOR = AV10PANE_COLOR;
                  n541TABL_COLOR = false;
                  // The timestamp comes from the server clock, and the owner comes from the
                  // session, not from the caller.
                  A554TABL_FECHA = DateTimeUtil.ServerNow( context, pr_default);
                  n554TABL_FECHA = false;
                  A72TABL_USUARIO = AV15Websession.Get("SES_CODIGO_USUARIO");
                  n72TABL_USUARIO = false;
                  A73TABL_EST_REG = "A";
                  n73TABL_EST_REG = false;
                  /* Using cursor P003X4 */
                  pr_default.execute(2, new Object[] {A71TABL_ID, n556TABL_NOMBRE, A556TABL_NOMBRE, n542TABL_DESCRIPCION, A542TABL_DESCRIPCION, n72TABL_USUARIO, A72TABL_USUARIO, n554TABL_FECHA, A554TABL_FECHA, n73TABL_EST_REG, A73TABL_EST_REG, n541TABL_COLOR, A541TABL_COLOR});
                  pr_default.close(2);
                  // Marks TBCNFTAB10 as changed in the smart cache, so cached reads of that table
                  // are not reused after this write.
                  dsDefault.SmartCacheProvider.SetUpdated("TBCNFTAB10") ;
                  // Status 1 from the insert cursor is treated as a failed write. It yields the
                  // GXM_noupdate message and code 3, and sets context.Gx_err to 1.
                  if ( (pr_default.getStatus(2) == 1) )
                  {
                     context.Gx_err = 1;
                     Gx_emsg = context.GetMessage( "GXM_noupdate", "");
                     AV13coderror = 3;
                     GX_msglist.addItem(Gx_emsg+" "+"[[danger]]");
                  }
                  else
                  {
                     context.Gx_err = 0;
                     Gx_emsg = "";
                     GX_msglist.addItem("El tablero <B>"+System.Net.WebUtility.HtmlEncode(AV8PANE_NOMBRE)+"</B> ha sido registrado satisfactoriamente "+"[[success]]");
                  }
               }
               else
               {
                  // AV24GXLvl42 records whether cursor 3 found the board. It stays 0 when the id
                  // does not exist.
                  AV24GXLvl42 = 0;
                  /* Using cursor P003X5 */
                  pr_default.execute(3, new Object[] {AV17TABL_ID});
                  while ( (pr_default.getStatus(3) != 101) )
                  {
                     // All current column values are loaded first, then title, description and
                     // color are replaced by the arguments. The date, owner and state are also
                     // reset to the server time, the session user and "A".
                     A71TABL_ID = P003X5_A71TABL_ID[0];
                     A556TABL_NOMBRE = P003X5_A556TABL_NOMBRE[0];
                     n556TABL_NOMBRE = P003X5_n556TABL_NOMBRE[0];
                     A542TABL_DESCRIPCION = P003X5_A542TABL_DESCRIPCION[0];
                     n542TABL_DESCRIPCION = P003X5_n542TABL_DESCRIPCION[0];
                     A541TABL_COLOR = P003X5_A541TABL_COLOR[0];
                     n541TABL_COLOR = P003X5_n541TABL_COLOR[0];
                     A554TABL_FECHA = P003X5_A554TABL_FECHA[0];
                     n554TABL_FECHA = P003X5_n554TABL_FECHA[0];
                     A72TABL_USUARIO = P003X5_A72TABL_USUARIO[0];
                     n72TABL_USUARIO = P003X5_n72TABL_USUARIO[0];
                     A73TABL_EST_REG = P003X5_A73TABL_EST_REG[0];
                     n73TABL_EST_REG = P003X5_n73TABL_EST_REG[0];
                     AV24GXLvl42 = 1;
                     A556TABL_NOMBRE = AV8PANE_NOMBRE;
                     n556TABL_NOMBRE = false;
                     A542TABL_DESCRIPCION = AV9PANE_DESCRIPCION;
                     n542TABL_DESCRIPCION = false;
                     A541TABL_COLOR = AV10PANE_COLOR;
                     n541TABL_COLOR = false;
                     A554TABL_FECHA = DateTimeUtil.ServerNow( context, pr_default);
                     n554TABL_FECHA = false;
                     A72TABL_USUARIO = AV15Websession.Get("SES_CODIGO_USUARIO");
                     n72TABL_USUARIO = false;
                     A73TABL_EST_REG = "A";
                     n73TABL_EST_REG = false;
                     // This success message is queued before the UPDATE executes. If the UPDATE
                     // throws, the catch block still sets code 3 and adds the error text.
                     GX_msglist.addItem("Los datos del tablero <B>"+System.Net.WebUtility.HtmlEncode(AV8PANE_NOMBRE)+"</B> ha sido guardado satisfactoriamente "+"[[success]]");
                     /* Using cursor P003X6 */
                     pr_default.execute(4, new Object[] {n556TABL_NOMBRE, A556TABL_NOMBRE, n542TABL_DESCRIPCION, A542TABL_DESCRIPCION, n541TABL_COLOR, A541TABL_COLOR, n554TABL_FECHA, A554TABL_FECHA, n72TABL_USUARIO, A72TABL_USUARIO, n73TABL_EST_REG, A73TABL_EST_REG, A71TABL_ID});
                     pr_default.close(4);
                     dsDefault.SmartCacheProvider.SetUpdated("TBCNFTAB10") ;
                     /* Exiting from a For First loop. */
                     if (true) break;
                  }
                  pr_default.close(3);
                  // The row was not found, so nothing was updated and code 4 is returned.
                  if ( AV24GXLvl42 == 0 )
                  {
                     AV13coderror = 4;
                     GX_msglist.addItem("Tablero no encontrado "+"[[danger]]");
                  }
               }
            }
            catch ( Exception e )
            {
               // Any exception raised by the insert or update is reported through its message
               // text.
               AV16msgerror = e.Message;
               AV13coderror = 3;
               GX_msglist.addItem(AV16msgerror+" "+"[[danger]]");
            }
         }
      }

      /// <summary>
      /// Commits the work of both branches, which also releases the FOR UPDATE lock. Connections
      /// are closed only when this procedure created its own context.
      /// </summary>
      public override void cleanup( )
      {
         context.CommitDataStores( "prc_act_registrar_panel",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Must run before executePrivate. It fetches the session and allocates the one-element
      /// arrays that receive each fetched row.
      /// </summary>
      public override void initialize( )
      {
         AV18TABL_USUARIO = "";
         AV15Websession = context.GetSession();
         scmdbuf = "";
         P003X2_A556TABL_NOMBRE = new string[] {""} ;
         P003X2_n556TABL_NOMBRE = new bool[] {false} ;
         P003X2_A72TABL_USUARIO = new string[] {""} ;
         P003X2_n72TABL_USUARIO = new bool[] {false} ;
         P003X2_A71TABL_ID = new long[1] ;
         A556TABL_NOMBRE = "";
         A72TABL_USUARIO = "";
         P003X3_A71TABL_ID = new long[1] ;
         A542TABL_DESCRIPCION = "";
         A541TABL_COLOR = "";
         A554TABL_FECHA = DateTime.MinValue;
         A73TABL_EST_REG = "";
         Gx_emsg = "";
         P003X5_A71TABL_ID = new long[1] ;
         P003X5_A556TABL_NOMBRE = new string[] {""} ;
         P003X5_n556TABL_NOMBRE = new bool[] {false} ;
         P003X5_A542TABL_DESCRIPCION = new string[] {""} ;
         P003X5_n542TABL_DESCRIPCION = new bool[] {false} ;
         P003X5_A541TABL_COLOR = new string[] {""} ;
         P003X5_n541TABL_COLOR = new bool[] {false} ;
         P003X5_A554TABL_FECHA = new DateTime[] {DateTime.MinValue} ;
         P003X5_n554TABL_FECHA = new bool[] {false} ;
         P003X5_A72TABL_USUARIO = new string[] {""} ;
         P003X5_n72TABL_USUARIO = new bool[] {false} ;
         P003X5_A73TABL_EST_REG = new string[] {""} ;
         P003X5_n73TABL_EST_REG = new bool[] {false} ;
         AV16msgerror = "";
         // The row buffer groups are listed in cursor order, so group i receives the columns of
         // cursor i. The INSERT and UPDATE cursors return no rows, so their groups are empty. Any
         // change to the order of getCursors must be mirrored here.
         pr_default = new DataStoreProvider(context, new prc_act_registrar_panel__default(),
            new Object[][] {
                new Object[] {
               P003X2_A556TABL_NOMBRE, P003X2_n556TABL_NOMBRE, P003X2_A72TABL_USUARIO, P003X2_n72TABL_USUARIO, P003X2_A71TABL_ID
               }
               , new Object[] {
               P003X3_A71TABL_ID
               }
               , new Object[] {
               }
               , new Object[] {
               P003X5_A71TABL_ID, P003X5_A556TABL_NOMBRE, P003X5_n556TABL_NOMBRE, P003X5_A542TABL_DESCRIPCION, P003X5_n542TABL_DESCRIPCION, P003X5_A541TABL_COLOR, P003X5_n541TABL_COLOR, P003X5_A554TABL_FECHA, P003X5_n554TABL_FECHA, P003X5_A72TABL_USUARIO,
               P003X5_n72TABL_USUARIO, P003X5_A73TABL_EST_REG, P003X5_n73TABL_EST_REG
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      /// <summary>
      /// 1 once cursor 3 has returned the board being updated, 0 otherwise.
      /// </summary>
      private short AV24GXLvl42 ;
      private int AV13coderror ;
      private int GX_INS29 ;
      private long AV17TABL_ID ;
      private long A71TABL_ID ;
      private long AV14PANE_ID ;
      private string AV8PANE_NOMBRE ;
      private string AV9PANE_DESCRIPCION ;
      private string AV10PANE_COLOR ;
      private string Gx_mode ;
      private string scmdbuf ;
      private string Gx_emsg ;
      private DateTime A554TABL_FECHA ;
      private bool returnInSub ;
      /// <summary>
      /// These n* fields are null indicators that pair with the A* column values. They are passed
      /// just before each value in the INSERT and UPDATE parameter arrays.
      /// </summary>
      private bool n556TABL_NOMBRE ;
      private bool n72TABL_USUARIO ;
      private bool n542TABL_DESCRIPCION ;
      private bool n541TABL_COLOR ;
      private bool n554TABL_FECHA ;
      private bool n73TABL_EST_REG ;
      private string AV18TABL_USUARIO ;
      private string A556TABL_NOMBRE ;
      private string A72TABL_USUARIO ;
      private string A542TABL_DESCRIPCION ;
      private string A541TABL_COLOR ;
      private string A73TABL_EST_REG ;
      private string AV16msgerror ;
      private GeneXus.Http.IGxSession AV15Websession ;
      private IGxDataStore dsAFPrivado ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P003X2_A556TABL_NOMBRE ;
      private bool[] P003X2_n556TABL_NOMBRE ;
      private string[] P003X2_A72TABL_USUARIO ;
      private bool[] P003X2_n72TABL_USUARIO ;
      private long[] P003X2_A71TABL_ID ;
      private long[] P003X3_A71TABL_ID ;
      private long[] P003X5_A71TABL_ID ;
      private string[] P003X5_A556TABL_NOMBRE ;
      private bool[] P003X5_n556TABL_NOMBRE ;
      private string[] P003X5_A542TABL_DESCRIPCION ;
      private bool[] P003X5_n542TABL_DESCRIPCION ;
      private string[] P003X5_A541TABL_COLOR ;
      private bool[] P003X5_n541TABL_COLOR ;
      private DateTime[] P003X5_A554TABL_FECHA ;
      private bool[] P003X5_n554TABL_FECHA ;
      private string[] P003X5_A72TABL_USUARIO ;
      private bool[] P003X5_n72TABL_USUARIO ;
      private string[] P003X5_A73TABL_EST_REG ;
      private bool[] P003X5_n73TABL_EST_REG ;
      private int aP5_coderror ;
   }

   /// <summary>
   /// Supplies the SQL for the Default data store. The index of each statement is the cursor number
   /// used with pr_default.
   /// </summary>
   public class prc_act_registrar_panel__default : IDataStoreHelper
   {
      public string getDataStoreName( )
      {
         return "Default" ;
      }

      public string[] getCursors( )
      {
         // The $n placeholders are filled in order from the Object[] passed to pr_default.execute.
         // That order must match the column order of each statement, for example TABL_ID first for
         // the INSERT and last for the UPDATE.
         return new string[] {
             "SELECT TABL_NOMBRE, TABL_USUARIO, TABL_ID FROM TBCNFTAB10 WHERE (TABL_USUARIO = $1) AND (TABL_ID <> $2) AND (TABL_NOMBRE = $3)"
            ,"SELECT TABL_ID FROM TBCNFTAB10 ORDER BY TABL_ID DESC LIMIT 1"
            ,"INSERT INTO TBCNFTAB10(TABL_ID, TABL_NOMBRE, TABL_DESCRIPCION, TABL_USUARIO, TABL_FECHA, TABL_EST_REG, TABL_COLOR) VALUES($1, $2, $3, $4, $5, $6, $7)"
            ,"SELECT TABL_ID, TABL_NOMBRE, TABL_DESCRIPCION, TABL_COLOR, TABL_FECHA, TABL_USUARIO, TABL_EST_REG FROM TBCNFTAB10 WHERE TABL_ID = $1 FOR UPDATE"
            ,"UPDATE TBCNFTAB10 SET TABL_NOMBRE=$1, TABL_DESCRIPCION=$2, TABL_COLOR=$3, TABL_FECHA=$4, TABL_USUARIO=$5, TABL_EST_REG=$6 WHERE TABL_ID = $7"
         };
      }

   }

   /// <summary>
   /// Builds a modal dialog header as HTML: a close button followed by an h4 title taken from the
   /// program description. It uses no data store.
   /// </summary>
   public class prc_act_txt_cabecera : GXProcedure
   {
      /// <summary>
      /// Creates its own context, loads the data stores and sets the theme when run as the main
      /// program.
      /// </summary>
      public prc_act_txt_cabecera( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("TemaAdminLTE");
      }

      public prc_act_txt_cabecera( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The argument is the title text, and the out parameter receives the finished HTML fragment.
      /// </summary>
      public void execute( string aP0_Gx_Pgmdesc ,
                           out string aP1_Gx_txt_Cabecera )
      {
         this.Gx_Pgmdesc = aP0_Gx_Pgmdesc;
         this.Gx_txt_Cabecera = "" ;
         initialize();
         executePrivate();
         aP1_Gx_txt_Cabecera=this.Gx_txt_Cabecera;
      }

      /// <summary>
      /// Returns the same HTML string that execute writes to its out parameter.
      /// </summary>
      public string executeUdp( string aP0_Gx_Pgmdesc )
      {
         execute(aP0_Gx_Pgmdesc, out aP1_Gx_txt_Cabecera);
         return Gx_txt_Cabecera ;
      }

      /// <summary>
      /// Builds the header on a separate instance through Submit. The out value is read from this
      /// instance's field.
      /// </summary>
      public void executeSubmit( string aP0_Gx_Pgmdesc ,
                                 out string aP1_Gx_txt_Cabecera )
      {
         prc_act_txt_cabecera objprc_act_txt_cabecera;
         objprc_act_txt_cabecera = new prc_act_txt_cabecera();
         objprc_act_txt_cabecera.Gx_Pgmdesc = aP0_Gx_Pgmdesc;
         objprc_act_txt_cabecera.Gx_txt_Cabecera = "" ;
         objprc_act_txt_cabecera.context.SetSubmitInitialConfig(context);
         objprc_act_txt_cabecera.initialize();
         Submit( executePrivateCatch,objprc_act_txt_cabecera);
         aP1_Gx_txt_Cabecera=this.Gx_txt_Cabecera;
      }

      /// <summary>
      /// Logs any exception from the submitted run under "Design" and rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prc_act_txt_cabecera)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         /* Optimized group. */
         Gx_txt_Cabecera = "<button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\"><span aria-hidden=\"true\">&times;</span></button>";
         // The title is concatenated into the h4 element without HTML encoding.
         Gx_txt_Cabecera = Gx_txt_Cabecera + "<h4 class=\"modal-title\" id=\"myModalLabel\">" + Gx_Pgmdesc + "</h4>";
         /* End optimized group. */
         cleanup();
      }

      /// <summary>
      /// No data stores are committed here, and connections are closed only when this procedure
      /// created its own context.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private string Gx_txt_Cabecera ;
      private string Gx_Pgmdesc ;
      private string aP1_Gx_txt_Cabecera ;
   }

}
