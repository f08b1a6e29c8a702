/*
 * Turns a notice raised for a server into user interaction. A flood notice shows an error box and
 * counts as handled. A failover request shows the message, then opens the connection dialog for
 * the same server with its name locked. On OK, a new server is created through aaServerFactory
 * from the old server's Name and UseHttp, the dialog's settings are copied into it, and it is
 * handed back through data. The result says whether the notice was handled; any other notice gives
 * false and leaves data as passed in.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using AH = ElleLix.HistClient;
using DB = ElleLix.HistClient.Database;
using UT = ElleLix.HistClient.Util;
using UI = ElleLix.HistClient.UI;

namespace ElleLix.HistClient.UI {
   public class aaServerNotifications {
      
      private aaServerNotifications() {
         //no instances
      }
      
      /// <summary>
      /// data is written only when the failover dialog is confirmed, so a caller should read it
      /// only when the result is true.
      /// </summary>
      public static bool NotifyUser(IWin32Window owner, DB.IServerInterface server, DB.aaUserNotification notice,
                                    string message, ref object data) {
         bool retVal = false;
         DB.IServerInterface connectedServer;
         
         switch (notice) {
            case DB.aaUserNotification.ServerFlooded:
               
               //inform the user
               UT.aaSandBox.MessageBox(owner, message, Util.aaUtilities.GetNewProductName(), MessageBoxButtons.OK, 
                  MessageBoxIcon.Error);
               retVal = true;
               break;
               
            case DB.aaUserNotification.FailoverRequested:
               //tell the user there is trouble.
               UT.aaSandBox.MessageBox(owner, message, null, MessageBoxButtons.OK, MessageBoxIcon.Information);

               //show dialog
               using (aaServerConnectionForm connForm =
                  new aaServerConnectionForm(false)) {
                  connForm.Server = server;
                  DialogResult conDialogResult = connForm.ShowDialog(owner);
                  if (conDialogResult == DialogResult.OK) {
#pragma warning disable CS0618 // Typ "IServerInterface" ist veraltet
                     connectedServer =
                        DB.aaServerFactory.Create(server.Name, server.UseHttp) as DB.IServerInterface;
#pragma warning restore CS0618 // Typ "IServerInterface" ist veraltet
                     connForm.ServerConnectionControl.CopyTo(connectedServer);

                     data = connectedServer;
                  }

                  retVal = conDialogResult == DialogResult.OK;
               }//end using

               break;

            default:
               return false;
         }//end switch

         return retVal;
      }

      //state
      private static UT.aaLocalizer s_localizer =
         UT.aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

   }//aaServerNotifications
}
