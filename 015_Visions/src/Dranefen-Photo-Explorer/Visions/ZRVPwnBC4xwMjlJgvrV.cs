/*
 * Fills a photo-detail user control and keeps it in step with downloaded photo data. hwwfdNH4e
 * refreshes the summary labels from the stored details and the EXIF properties, hy sets the
 * visibility and permission radio buttons, and other methods rebuild the comment, note and tag
 * child controls. ndCEyYn78 makes network calls and only stores their results in fields; VxOcINuKt
 * later pushes those fields into the previous and next buttons, so the fetch must finish first.
 * Methods that touch controls re-post themselves through BeginInvoke when called off the UI
 * thread, and the label setters build a text and then mark a LinkArea by character offsets into
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;
using GlobalConfiguration;
using Dranefen.FlickrServices;

using Dranefen.General;


namespace fS7UQGBpggGPEtyvnrM
{
   internal sealed partial class ZRVPwnBC4xwMjlJgvrV : UserControl
   {
      private void hwwfdNH4e()
      {
         if ( InvokeRequired )
         {
            // BeginInvoke returns at once, so a caller on another thread does not wait; the
            // refresh runs later on the UI thread.
            BeginInvoke( new mVH4AoBNbrgWqVdjXvO( hwwfdNH4e ) );
         }
         else
         {
            // Layout stays suspended until ResumeLayout(true) at the end, so the panel lays out
            // once after all labels change rather than after each one.
            B07q6dKicx.SuspendLayout();

            s2Eh8xwff( hc.Visibility );
            CblkFmKwg( hc.Dates.Taken, hc.Dates.TakenGranularity );
            wyq7eZ8Bc( hc.Dates.Posted, hc.Owner.UserName );
            tlB1tR1LF( hc.Views );
            o7UtPMdPv( hc.Comments );
            // A missing notes collection, or one whose array is null, counts as zero notes.
            N3LKVAhBw( ( hc.NotesCollection == null || hc.NotesCollection.Notes == null ) ? 0 : hc.NotesCollection.Notes.Length );

            // When no tags exist, lYMgm5Ecm receives null, not an empty array.
            PhotoTag[] Tags = ( hc.TagsCollection == null || hc.TagsCollection.Tags == null ) ? null : hc.TagsCollection.Tags;
            lYMgm5Ecm( Tags );

            #region Exif

            string XDimension = null, YDimension = null, Model = null;
            if ( he != null && he.Properties != null )
            {
               // If a tag appears more than once, the last matching property wins, because each
               // match overwrites the variable.
               foreach ( ExifProperty i in he.Properties )
               {
                  switch ( i.Tag )
                  {
                     case 40962: XDimension = i.Raw; break;
                     case 40963: YDimension = i.Raw; break;
                     case 272: Model = i.Raw; break;
                  }
               }
            }

            // The dimensions row is shown only when both tags were found; one dimension alone
            // hides it.
            if ( XDimension != null && YDimension != null )
            {
               p9cVTExqm9( wykqLHQUu9, true );
               IXQdCt1FH( XDimension, YDimension );
            }
            else
            {
               p9cVTExqm9( wykqLHQUu9, false );
            }

            if ( Model != null )
            {
               ywXqDVeQvB.Visible = true;
               b2J9L3f7j( Model );
            }
            else
            {
               ywXqDVeQvB.Visible = false;
            }

            #endregion


            B07q6dKicx.ResumeLayout( true );
         }
      }

      /// <summary>
      /// Checks exactly one visibility radio button in priority order: a public flag wins over
      /// family and friend, both family and friend select yjyidP11W8, and no flags select
      /// efbienuRee.
      /// </summary>
      private void hy()
      {
         if ( InvokeRequired )
         {
            BeginInvoke( new mVH4AoBNbrgWqVdjXvO( hy ) );
            // This return is needed because the permissions block below is outside the else-if
            // chain; without it that block would touch controls from the wrong thread.
            return;
         }
         else if ( hc.Visibility.IsPublic )
         {
            qWiigM1Y0I.Checked = true;
         }
         else if ( hc.Visibility.IsFamily && hc.Visibility.IsFriend )
         {
            yjyidP11W8.Checked = true;
         }
         else if ( hc.Visibility.IsFamily )
         {
            ekRiuEl7vq.Checked = true;
         }
         else if ( hc.Visibility.IsFriend )
         {
            lKMi9yYJa8.Checked = true;
         }
         else
         {
            efbienuRee.Checked = true;
         }

         // With no permissions data, the permission controls are hidden or disabled instead of
         // being set.
         if ( hc.Permissions != null )
         {
            w5iiKW6owE.Enabled = true;
            p9cVTExqm9( cxTi1Uqg8G, true );
            p9cVTExqm9( hq, true );
            WpOiUfJsar.Visible = true;
            vLwiaG5hjp.Visible = true;

            // A PermissionGroups value other than these four cases leaves every comment-permission
            // button as it was.
            switch ( hc.Permissions.PermComment )
            {
               case PermissionGroups.Nobody: ogwVIj8Xg4( QlaiMjgypg, true ); break;
               case PermissionGroups.FriendsAndFamily: ogwVIj8Xg4( hs, true ); break;
               case PermissionGroups.Contacts: ogwVIj8Xg4( hr, true ); break;
               case PermissionGroups.Everybody: vx4iOe60j5.Checked = true; break;
            }

            switch ( hc.Permissions.PermAddMeta )
            {
               case PermissionGroups.Nobody: rkZiFiG2hh.Checked = true; break;
               case PermissionGroups.FriendsAndFamily: i08iWCDUMh.Checked = true; break;
               case PermissionGroups.Contacts: ogwVIj8Xg4( f5miP8OgCK, true ); break;
               case PermissionGroups.Everybody: RkoixPh0J6.Checked = true; break;
            }

            mhZivN7QNt.Enabled = true;
         }
         else
         {
            p9cVTExqm9( cxTi1Uqg8G, false );
            p9cVTExqm9( hq, false );
            w5iiKW6owE.Enabled = false;
            WpOiUfJsar.Visible = false;
            vLwiaG5hjp.Visible = false;
            CmAB58DS8o( mhZivN7QNt, false );
         }
      }

      /// <summary>
      /// Clears the comments panel and adds one control per entry in DhKqEZEoxH.CommentsList; a
      /// null list leaves the panel empty.
      /// </summary>
      private void hz()
      {
         if ( InvokeRequired )
         {
            BeginInvoke( new mVH4AoBNbrgWqVdjXvO( hz ) );
         }
         else
         {
            lykis4na3B.Controls.Clear();

            if ( DhKqEZEoxH.CommentsList != null )
            {
               CommentDetails[] List = DhKqEZEoxH.CommentsList;

               for ( int i = 0; i < List.Length; i++ )
               {
                  CommentDetails Comment = List[ i ];

                  // Each comment control is built from the photo ID and owner NSID together with
                  // that comment.
                  TenPBUorV( new hmMqa1BBnZLeI08pnFu.bojq6pBG99jpuViFFq0( hc.ID, hc.Owner.NSID, Comment ) );
               }
            }

            CmAB58DS8o( oojifwA4nb, SuOqKJrf2b );
            BNWyCROYH();
         }
      }

      /// <summary>
      /// Rebuilds the notes panel with one control per note, using the photo ID and owner NSID
      /// taken from the passed details.
      /// </summary>
      private void SVaXplvcM( FullPhotoDetails e )
      {
         DS6ineWvqO.Controls.Clear();

         if ( e.NotesCollection != null && e.NotesCollection.Notes != null )
         {
            PhotoNote[] Notes = e.NotesCollection.Notes;

            for ( int i = 0; i < Notes.Length; i++ )
            {
               PhotoNote Note = Notes[ i ];

               ok2WoaoGT( new Zlw2S0BamAslOyCVGCy.GEmIk0BLqdNIYwkt6OC( e.ID, e.Owner.NSID, Note ) );
            }
         }

         // The rLdqg1dgAo flag decides whether the note editing controls are enabled.
         CmAB58DS8o( qKAi8huB0V, rLdqg1dgAo );
         xw3i4Pd7Zn.Enabled = rLdqg1dgAo;
         GUnVjPBSI4( V5HqamgVqi, DS6ineWvqO );

         ib();
      }

      private void yGm2uFoak( FullPhotoDetails e )
      {
         // Passes the owner NSID, ID, title and description read from hc to m1kic5piZ9.
         m1kic5piZ9.NYtiMMg55( hc.Owner.NSID, hc.ID, hc.Title, hc.Description );
      }

      private void a688tmnq5( FullPhotoDetails e )
      {
         FiniiqyqsR.Controls.Clear();

         if ( e.TagsCollection != null && e.TagsCollection.Tags != null )
         {
            PhotoTag[] Tags = e.TagsCollection.Tags;

            for ( int i = 0; i < Tags.Length; i++ )
            {
               PhotoTag Tag = Tags[ i ];

               // Each tag button gets the ID from the passed details but the owner NSID from hc.
               AwEXfsBOA1VC5ZvoITl.Mey6t2B9l30nMsF1ioZ Button = new AwEXfsBOA1VC5ZvoITl.Mey6t2B9l30nMsF1ioZ( e.ID, hc.Owner.NSID, Tag );
               // Every tag button reports its GMolqcN8A event to vDT6l0SJn.
               Button.GMolqcN8A += new AwEXfsBOA1VC5ZvoITl.Mey6t2B9l30nMsF1ioZ.YoIr3IBSqIObMK3Bvrt( vDT6l0SJn );
               ivWxLOmXP( Button );
            }
         }

         CmAB58DS8o( ipAij1V1fC, rLdqg1dgAo );
         efYiJnBjw5.Visible = rLdqg1dgAo;

         ic();
      }

      private void ia( FullPhotoDetails e )
      {
         // Forwards the owner NSID, photo ID, taken date with its granularity, and posted date to
         // XsciNcnWTX.
         XsciNcnWTX.N10iBJs12( e.Owner.NSID, e.ID, e.Dates.Taken, e.Dates.TakenGranularity, e.Dates.Posted );
      }

      #region Context

      /// <summary>
      /// Shows the neighbour thumbnails that ndCEyYn78 stored. A null bitmap clears the image,
      /// disables the button and sets fixed text; otherwise the title, with tags removed, becomes
      /// the button text.
      /// </summary>
      private void VxOcINuKt()
      {
         if ( InvokeRequired )
         {
            BeginInvoke( new mVH4AoBNbrgWqVdjXvO( VxOcINuKt ) );
         }
         else
         {
            if ( XyFqh3DHOm != null )
            {
               JKviYwdKug.Image = XyFqh3DHOm;
               JKviYwdKug.Enabled = true;
               pyii5QtNJ3.SetToolTip( JKviYwdKug, String.Format( n.am( "ewAwAH0AJwBzACAATgBlAHgAdAAgAEkAbQBhAGcAZQA=" ), hc.Owner.UserName ) );
               // Reading NextPhoto here relies on WMIqt8GXTR having been set in the same fetch
               // that produced XyFqh3DHOm.
               JKviYwdKug.Text = Dranefen.General.Text.RemoveTags( WMIqt8GXTR.NextPhoto.Title );
            }
            else
            {
               JKviYwdKug.Image = null;
               JKviYwdKug.Enabled = false;
               JKviYwdKug.Text = n.am( "TgBvAG4AZQA=" );
            }

            if ( iudqkpie4p != null )
            {
               yKXiDDB0iu.Image = iudqkpie4p;
               yKXiDDB0iu.Enabled = true;
               pyii5QtNJ3.SetToolTip( yKXiDDB0iu, String.Format( n.am( "ewAwAH0AJwBzACAAUAByAGUAdgBpAG8AdQBzACAASQBtAGEAZwBlAA==" ), hc.Owner.UserName ) );
               yKXiDDB0iu.Text = Dranefen.General.Text.RemoveTags( WMIqt8GXTR.PrevPhoto.Title );
            }
            else
            {
               yKXiDDB0iu.Image = null;
               yKXiDDB0iu.Enabled = false;
               yKXiDDB0iu.Text = n.am( "TgBvAG4AZQA=" );
            }

            tNxibWIwBZ.fWGvWEe7N( ht );
         }
      }

      /// <summary>
      /// Fetches the photo context, then for each neighbour that exists gets its info, which is
      /// needed to build the source URL, and downloads a thumbnail into a field.
      /// </summary>
      private void ndCEyYn78()
      {
         try
         {
            FullPhotoDetails Temp = null;
            WMIqt8GXTR = WlMq8blmV3.Photos_GetContext( hc.ID );

            // The previous neighbour is tested through the Has_Prev flag, while the next one is
            // tested by comparing its ID with a fixed string.
            if ( WMIqt8GXTR.Has_Prev )
            {
               Temp = WlMq8blmV3.Photos_GetInfo( WMIqt8GXTR.PrevPhoto.ID, WMIqt8GXTR.PrevPhoto.Secret );
               iudqkpie4p = FlickrPhotoDownloader.DownloadPhoto( WlMq8blmV3, WMIqt8GXTR.PrevPhoto.ID, FlickrConnector.GetPhotoSourceUrl( WlMq8blmV3, Temp, n.am( "cwA=" ) ) );
            }
            else
            {
               iudqkpie4p = null;
            }

            if ( WMIqt8GXTR.NextPhoto.ID != n.am( "MAA=" ) )
            {
               Temp = WlMq8blmV3.Photos_GetInfo( WMIqt8GXTR.NextPhoto.ID, WMIqt8GXTR.NextPhoto.Secret );
               XyFqh3DHOm = FlickrPhotoDownloader.DownloadPhoto( WlMq8blmV3, WMIqt8GXTR.NextPhoto.ID, FlickrConnector.GetPhotoSourceUrl( WlMq8blmV3, Temp, n.am( "cwA=" ) ) );
            }
            else
            {
               XyFqh3DHOm = null;
            }
         }
         catch
         {
            // Any failure, even one after the previous image loaded, clears both images, so both
            // buttons end up disabled. If Photos_GetContext itself threw, WMIqt8GXTR keeps its
            // earlier value.
            XyFqh3DHOm = iudqkpie4p = null;
         }
      }

      #endregion

      /// <summary>
      /// Chooses the label text in the order public, family and friend, friend only, then
      /// everything else; family alone falls into the final branch. The LinkArea values are (start,
      /// length) offsets into the chosen text.
      /// </summary>
      private void onmNjPC3U( Boolean Public, Boolean Family, Boolean Friend )
      {
         if ( Public )
         {
            gNLqY90fJl.fWGvWEe7N( n.am( "QQBuAHkAbwBuAGUAIABjAGEAbgAgAHMAZQBlACAAdABoAGkAcwAgAHAAaABvAHQAbwA=" ) );

            if ( lOiqd5CmAC )
            {
               gNLqY90fJl.stH7TjsU1( new LinkArea( 0, 6 ) );
            }
         }
         else if ( Family && Friend )
         {
            gNLqY90fJl.fWGvWEe7N( n.am( "TwBuAGwAeQAgAGYAcgBpAGUAbgBkAHMAIABhAG4AZAAgAGYAYQBtAGkAbAB5ACAAYwBhAG4AIABzAGUAZQAgAHQAaABpAHMAIABwAGgAbwB0AG8A" ) );

            if ( lOiqd5CmAC )
            {
               BahVfaAIjq( gNLqY90fJl, new LinkArea( 5, 18 ) );
            }
         }
         else if ( Friend )
         {
            gNLqY90fJl.fWGvWEe7N( n.am( "TwBuAGwAeQAgAGYAcgBpAGUAbgBkAHMAIABjAGEAbgAgAHMAZQBlACAAdABoAGkAcwAgAHAAaABvAHQAbwA=" ) );

            if ( lOiqd5CmAC )
            {
               BahVfaAIjq( gNLqY90fJl, new LinkArea( 5, 7 ) );
            }
         }
         else
         {
            rf2VHyKrdB( gNLqY90fJl, "" );

            if ( lOiqd5CmAC )
               gNLqY90fJl.stH7TjsU1( new LinkArea( 5, 3 ) );
         }

         // When lOiqd5CmAC is false, no branch above set a link area, and this empty area leaves
         // the label without a link.
         if ( !lOiqd5CmAC )
         {
            gNLqY90fJl.stH7TjsU1( new LinkArea( 0, 0 ) );
         }
      }

      private void s2Eh8xwff( PhotoVisibility Photo )
      {
         onmNjPC3U( Photo.IsPublic, Photo.IsFamily, Photo.IsFriend );
      }

      /// <summary>
      /// Month and year granularity place the link at offset 18, and the default places it at 9;
      /// the length is always that of the date text. For example, year 2009 gives "2009", so the
      /// link covers 4 characters from offset 18.
      /// </summary>
      private void CblkFmKwg( DateTime TakenDate, Granularity G )
      {
         String Text = null;

         switch ( G )
         {
            default:
               Text = TakenDate.ToShortDateString();
               IK5qptqabG.fWGvWEe7N( n.am( "VABhAGsAZQBuACAAbwBuACAA" ) + Text );
               BahVfaAIjq( IK5qptqabG, new LinkArea( 9, Text.Length ) );

               break;

            case Granularity.Month:
               // The month format uses the invariant culture, so month names do not change with
               // the user's locale, while the default case uses the current culture's short date.
               Text = TakenDate.ToString( n.am( "TQBNAE0ATQAgAHkAeQB5AHkA" ), DateTimeFormatInfo.InvariantInfo );
               rf2VHyKrdB( IK5qptqabG, n.am( "VABhAGsAZQBuACAAcwBvAG0AZQB0AGkAbQBlACAAaQBuACAA" ) + Text );
               IK5qptqabG.stH7TjsU1( new LinkArea( 18, Text.Length ) );

               break;

            case Granularity.Year:
               Int32 Year = TakenDate.Year;
               Text = Year.ToString();
               IK5qptqabG.fWGvWEe7N( n.am( "VABhAGsAZQBuACAAcwBvAG0AZQB0AGkAbQBlACAAaQBuACAA" ) + Text );
               IK5qptqabG.stH7TjsU1( new LinkArea( 18, Text.Length ) );

                  break;
         }
      }

      private void wyq7eZ8Bc( DateTime PostedDate, String Username )
      {
         String Text = PostedDate.ToShortDateString();

         rf2VHyKrdB( CCfqodCOyt, n.am( "" ) + Username );
         // The link starts at offset 12 and spans the username's length, so a null username would
         // throw here.
         BahVfaAIjq( CCfqodCOyt, new LinkArea( 12, Username.Length ) );
         rf2VHyKrdB( hi, n.am( "VQBwAGwAbwBhAGQAZQBkACAAbwBuACAA" ) + Text );
         // The upload date link also starts at offset 12 and spans the length of the short date
         // string.
         hi.stH7TjsU1( new LinkArea( 12, Text.Length ) );
      }

      private void tlB1tR1LF( Int32 Views )
      {        
         // A positive count is formatted into the label; zero or negative shows fixed text. Both
         // paths set an empty link area.
         if ( Views > 0 )
         {
            hj.fWGvWEe7N( String.Format( n.am( "" ), Views.ToString() ) );
            hj.stH7TjsU1( new LinkArea( 0, 0 ) );
         }
         else
         {
            hj.fWGvWEe7N( n.am( "TgBlAHYAZQByACAAdgBpAGUAdwBlAGQA" ) );
            BahVfaAIjq( hj, new LinkArea( 0, 0 ) );
         }
      }
   }
}
