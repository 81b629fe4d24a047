/*
 * Loads one photo's images in three stages: a small thumbnail, a cached preview and the full
 * original. Each stage reports through a pair of in-process and loaded flags on the shared
 * Reestr.MainForm.Instance. The same three stages exist for the current photo, the next photo
 * (N-prefixed flags) and the previous photo (P-prefixed flags), and they differ mainly in which
 * flags they set. Every stage copies Id and imageobject into private fields at its start, fetches
 * its image through the main form, and only raises imgStatus, from UNKNOWN through THUNBNAIL and
 * FROMCASH to ORIGINAL. When a stage has something new to show it calls
 * RefreshCurrentImage_LoadingComplite2 with the copied Id, and because the stages read
 * strFullFileName, imageobject and Id, these are set before a stage is called.
 */
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace EasyDigitalPhotoEditor
{
 public class FileImageFrame
 {
   
  /// <summary>
  /// When false, the three cache stages and both PrepareImage21 variants skip the cache lookup
  /// entirely.
  /// </summary>
  public  bool boolCashMustBe = true;

  /// <summary>
  /// Starts with every stage unpassed and both statuses UNKNOWN, so the first thumbnail that loads
  /// is allowed to set imgStatus to THUNBNAIL.
  /// </summary>
  public FileImageFrame()
  {



   ThumbnailPassed = false;
   CashPassed = false;
   OriginalPassed = false;

   thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.UNKNOWN;
   imgStatus = ENUM_IMAGE_STATUS.UNKNOWN;
   IsFileGood = false;
   IsFileReady = false;
   IsShowed=false;
   Id=0;
  }


  public ENUM_IMAGE_STATUS thisStatusedImageIsShowed;

   /// <summary>
   /// Highest image level reached for this frame. A thumbnail sets THUNBNAIL only from UNKNOWN, the
   /// cache stage sets FROMCASH only from THUNBNAIL, FROMCASH or UNKNOWN, and an original sets
   /// ORIGINAL, so a stage that finishes late never lowers it.
   /// </summary>
   public ENUM_IMAGE_STATUS imgStatus;
   
   public Image imgThumbnail;
    public Image imgFromCash;
    public Image imgOriginal;

    public Image imgThumbnail_priv;
    public Image imgFromCash_priv;
    public Image imgOriginal_priv;

  /// <summary>
  /// ThumbnailPassed and CashPassed end true after every run of their stages, hit or miss, while
  /// OriginalPassed ends true only when an original image was obtained.
  /// </summary>
  public bool ThumbnailPassed;
  public bool CashPassed;

  public bool OriginalPassed;

  /// <summary>
  /// Set true only by the PrepareImage21 variants on a cache hit; the cache stages only set it
  /// false, when the cache file is missing.
  /// </summary>
  public   bool IsCashOk;
    public bool IsFileGood;
    public string strFullFileName;
    public string strFileExt;
    public bool IsFileReady;
    public bool IsShowed;
    public Image img;
  public Image imgprev;

  /// <summary>
  /// Copies of Id taken when a stage starts. The refresh call passes these, so a later change to Id
  /// does not change which photo a finished stage reports.
  /// </summary>
  public int Id;
  int privateId_Cash ;
  int privateId_Thumb ;
  int privateId_Orig ;
  int privateId_prev ;
   
    /// <summary>
    /// Image record read by the stages. A MD5_OfRootImage longer than two characters enables cache
    /// lookups, and a non-empty arrayOfEditingHistory switches both cache and original loading to
    /// the editing history.
    /// </summary>
    public VirtualImagesObject imageobject;

    /// <summary>
    /// Per-stage copies of imageobject, taken at each stage's start alongside the matching
    /// privateId field.
    /// </summary>
    VirtualImagesObject privateImageobject;
    VirtualImagesObject privateImageobject_prev;
    VirtualImagesObject privateImageobject_thumb;
    VirtualImagesObject privateImageobject_orig;
    VirtualImagesObject privateImageobject_fromcash;
  public bool isRunning;

  

  /// <summary>
  /// Reloads img from strFullFileName, disposing the previous image first. IsFileGood and
  /// IsFileReady stay false until the load returns, then both become true and the main form's
  /// WaitingForRefresh is cleared.
  /// </summary>
  public void PrepareImage2_old_del()
  {
      privateImageobject = imageobject;
      isRunning = true;
      IsFileGood = false;
      IsFileReady = false;

      if (img != null) img.Dispose();
      img = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
      IsCashOk = false;
      IsFileGood = true;
      IsFileReady = true;
      Reestr.MainForm.Instance.WaitingForRefresh = false;
      isRunning = false;
  }

  /// <summary>
  /// Loads the cached preview into imgprev only in ORGANIZE mode with caching enabled and a long
  /// enough hash. boolIsPreparePreviewThreadRuning on the main form is true for the whole call, and
  /// outside these conditions IsCashOk keeps its previous value.
  /// </summary>
  public void PrepareImage21_old_del()
  {
     
      Reestr.MainForm.Instance.boolIsPreparePreviewThreadRuning = true;
      privateId_prev = Id;
      privateImageobject_prev = imageobject;
    
      
     


      // The hash must be longer than two characters: a length of 2 skips the lookup and 3
      // proceeds.
      if (Reestr.MainForm.Instance.currentProgramMode == Reestr.ENUM_PROGRAM_MODES.ORGANIZE &&
          boolCashMustBe &&
          privateImageobject_prev != null &&
          privateImageobject_prev.MD5_OfRootImage.Length > 2)
      {
          // A hit disposes the old preview, sets IsCashOk and raises a refresh for the copied Id,
          // while a miss only clears IsCashOk.
          if (Reestr.MainForm.Instance.IsCashOfCurrentImageExist(privateImageobject_prev))
          {
              if (imgprev != null) imgprev.Dispose();
              imgprev = Reestr.MainForm.Instance.GetCashFromTempFolder(privateImageobject_prev);

              IsCashOk = true;

              Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_prev);
          }
          else
          {
              IsCashOk = false;
          }
      }
      
      Reestr.MainForm.Instance.boolIsPreparePreviewThreadRuning = false;
  }

  /// <summary>
  /// Same steps as PrepareImage2_old_del.
  /// </summary>
  public void PrepareImage21_new_del()
  {
      privateImageobject = imageobject;
      isRunning = true;
      IsFileGood = false;
      IsFileReady = false;

      if (img != null) img.Dispose();
      img = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
      IsCashOk = false;
      IsFileGood = true;
      IsFileReady = true;
      Reestr.MainForm.Instance.WaitingForRefresh = false;
      isRunning = false;
  }

  /// <summary>
  /// Same steps as PrepareImage21_old_del.
  /// </summary>
  public void PrepareImage211_new_del()
  {

      Reestr.MainForm.Instance.boolIsPreparePreviewThreadRuning = true;
      privateId_prev = Id;
      privateImageobject_prev = imageobject;





      if (Reestr.MainForm.Instance.currentProgramMode == Reestr.ENUM_PROGRAM_MODES.ORGANIZE &&
          boolCashMustBe &&
          privateImageobject_prev != null &&
          privateImageobject_prev.MD5_OfRootImage.Length > 2)
      {
          if (Reestr.MainForm.Instance.IsCashOfCurrentImageExist(privateImageobject_prev))
          {
              if (imgprev != null) imgprev.Dispose();
              imgprev = Reestr.MainForm.Instance.GetCashFromTempFolder(privateImageobject_prev);

              IsCashOk = true;

              Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_prev);
          }
          else
          {
              IsCashOk = false;
          }
      }

      Reestr.MainForm.Instance.boolIsPreparePreviewThreadRuning = false;
  }

  public void PrepareThumbnail()
  {
         // Marks the current photo's thumbnail stage busy and unloaded before any work, so
         // ImageLoadedTN reads false until this call finishes.
         Reestr.MainForm.Instance.ImageLoadedTN = false;
         ThumbnailPassed = false;
         Reestr.MainForm.Instance.ImageINProcessTN = true;
         privateId_Thumb = Id;
         privateImageobject_thumb = imageobject;

         // Appends a trace entry to the main form's str, e.g. "_T42" and a newline for
         // IdVirtualImages 42. The Next stages write it without the underscore and the Prev stages
         // write nothing.
         if (imageobject != null) Reestr.MainForm.Instance.str += "_T" + imageobject.IdVirtualImages.ToString() + "\n";


        // The loader receives the copied record even when it is null, unlike NextPrepareThumbnail,
        // which skips the loader for a null record.
        imgThumbnail = Reestr.MainForm.Instance.GetCurrentRezizedImageThumbNailById(privateImageobject_thumb);

        if (imgThumbnail != null)
        {
            if (imgStatus == ENUM_IMAGE_STATUS.UNKNOWN) imgStatus = ENUM_IMAGE_STATUS.THUNBNAIL;
            Reestr.MainForm.Instance.ImageLoadedTN = true;
            // Only a loaded thumbnail raises the refresh, and only after imgStatus is set, so the
            // main form reads THUNBNAIL or the better status the frame already had.
            Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Thumb);
            Reestr.MainForm.Instance.ImageINProcessTN = false;
            ThumbnailPassed = true;
        }
       
        else
        {
            // A null thumbnail is not treated as an error: the stage is still marked done, just
            // without a refresh.
            Reestr.MainForm.Instance.ImageLoadedTN = true;
            Reestr.MainForm.Instance.ImageINProcessTN = false;
            ThumbnailPassed = true;
        }

        // Every path ends with the stage loaded, not busy and passed, so these flags say the
        // attempt is over, not that imgThumbnail holds an image.
        Reestr.MainForm.Instance.ImageLoadedTN = true;
      
        ThumbnailPassed = true;

        Reestr.MainForm.Instance.ImageINProcessTN = false;
  }

  public void PrepareFromCash()
  {

     // The previous cached image is disposed and the field nulled first, so imgFromCash stays null
     // after any run that loads nothing new, such as a miss or an ORIGINAL status.
     if(imgFromCash!=null) imgFromCash.Dispose();
      imgFromCash = null;
         Reestr.MainForm.Instance.ImageLoadedC = false;
          CashPassed = false;
         Reestr.MainForm.Instance.ImageINProcesC = true;
         privateId_Cash = Id;
         privateImageobject_fromcash = imageobject;

         // Writes a "_C" trace entry to the main form's str, like the thumbnail stage.
         if (imageobject != null) Reestr.MainForm.Instance.str += "_C" + imageobject.IdVirtualImages.ToString() + "\n";


         // Cache use needs caching enabled, an image record and a hash longer than two characters.
         // Otherwise only the closing lines run and the stage ends done with no image.
         if (boolCashMustBe &&
                 privateImageobject_fromcash != null &&
                 privateImageobject_fromcash.MD5_OfRootImage.Length > 2)
         {
             // With no edits the cache belongs to the root image; with edits it belongs to the
             // last history entry, e.g. index 2 when three edits are recorded.
             if (privateImageobject_fromcash.arrayOfEditingHistory.Count == 0)
             {
                 if (Reestr.MainForm.Instance.IsCashOfCurrentImageExist(privateImageobject_fromcash))
                 {
                     // When the original is already loaded the cache is not read and only the
                     // stage is marked done, so the shown original is not replaced by the cached
                     // image.
                     if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                     {
                         Reestr.MainForm.Instance.ImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.ImageINProcesC = false;

                     }
                     else if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                          imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                          imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                     {
                         // Example: imgStatus THUNBNAIL with a cache file present loads
                         // imgFromCash, raises the status to FROMCASH, and requests a refresh for
                         // privateId_Cash.
                         imgFromCash = Reestr.MainForm.Instance.GetCashFromTempFolder(privateImageobject_fromcash);
                         Reestr.MainForm.Instance.ImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.ImageINProcesC = false;
                         if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                             imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                             imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                         {
                             // The status is raised before the refresh call, so the main form
                             // reads FROMCASH when it is notified.
                             imgStatus = ENUM_IMAGE_STATUS.FROMCASH;
                             Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Cash);
                         }


                     }



                 }
                 else
                 {
                     // A missing cache file leaves imgFromCash null and clears IsCashOk, and the
                     // lines after the branch still report the stage as loaded.
                     IsCashOk = false;
                     Reestr.MainForm.Instance.ImageINProcesC = false;
                     Reestr.MainForm.Instance.ImageLoadedC = false;
                 }
             }
             else
             {
                 // The last history entry is cast to EditingHistoryObject, so any other type
                 // stored there throws InvalidCastException.
                 if (Reestr.MainForm.Instance.IsCashOfCurrentImageExistHistoryEdition((EditingHistoryObject)privateImageobject_fromcash.arrayOfEditingHistory[privateImageobject_fromcash.arrayOfEditingHistory.Count - 1]))
                 {
                     if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                     {
                         Reestr.MainForm.Instance.ImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.ImageINProcesC = false;

                     }
                     else if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                            imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                            imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                     {
                         imgFromCash = Reestr.MainForm.Instance.GetCashFromTempFolderEditingHistory
                             ((EditingHistoryObject)privateImageobject_fromcash.arrayOfEditingHistory[privateImageobject_fromcash.arrayOfEditingHistory.Count - 1]);
                         Reestr.MainForm.Instance.ImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.ImageINProcesC = false;
                         if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                             imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                             imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                         {
                             imgStatus = ENUM_IMAGE_STATUS.FROMCASH;
                             Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Cash);
                         }
                     }
                 }
                 else
                 {
                     IsCashOk = false;
                     Reestr.MainForm.Instance.ImageINProcesC = false;
                     Reestr.MainForm.Instance.ImageLoadedC = false;
                 }
                 // After the history branch the stage is marked loaded, passed and not busy
                 // whether or not that edit's cache existed.
                 Reestr.MainForm.Instance.ImageLoadedC = true;
                 CashPassed = true;
                 Reestr.MainForm.Instance.ImageINProcesC = false;
                 if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                 {
                     Reestr.MainForm.Instance.ImageLoadedC = true;
                     CashPassed = true;
                     Reestr.MainForm.Instance.ImageINProcesC = false;

                 }
             }

         }

      // Every path ends here with the stage done and passed, so ImageLoadedC means the attempt
      // ended, not that imgFromCash holds an image.
      Reestr.MainForm.Instance.ImageINProcesC = false;
 Reestr.MainForm.Instance.ImageLoadedC = true;
 CashPassed = true;
  }

  public void PrepareOriginal()
  {


         // Unlike the Next and Prev versions, ImageINProcesO is not raised at the start here; it
         // is only cleared at the end.
         Reestr.MainForm.Instance.ImageLoadedO = false;
          OriginalPassed = false;

         privateId_Orig = Id;
         privateImageobject_orig = imageobject;
         // Writes an "_O" trace entry to the main form's str.
         if (imageobject != null) Reestr.MainForm.Instance.str += "_O" + imageobject.IdVirtualImages.ToString() + "\n";

        isRunning = true;

        // IsFileGood is cleared and not set again in this method. IsFileReady becomes true only
        // when an image record exists and an image was obtained.
        IsFileGood = false;
        IsFileReady = false;

        // The old original is disposed before loading, and the field is then replaced by whatever
        // the loader returns, which may be null.
        if (imgOriginal != null) imgOriginal.Dispose();
        if (privateImageobject_orig != null)
        

        {
          
                

               

            // With no edits the file at strFullFileName is read. With edits the image comes from
            // GetLastImageAfterAllEditingHistory for the record instead of the file.
            if (privateImageobject_orig.arrayOfEditingHistory.Count == 0)
            {
                imgOriginal = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
                if (imgOriginal != null)
                {
                    // A loaded original also marks the current photo's cache stage loaded, passed
                    // and not busy.
                    Reestr.MainForm.Instance.ImageLoadedC = true;
                    CashPassed = true;
                    Reestr.MainForm.Instance.ImageINProcesC = false;
                    imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
                    IsFileReady = true;
                }


            }
                else
                {
                    imgOriginal = Reestr.MainForm.Instance.GetLastImageAfterAllEditingHistory(privateImageobject_orig);
                    if (imgOriginal != null)
                    {
                        imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
                        Reestr.MainForm.Instance.ImageLoadedC = true;
                      
                        Reestr.MainForm.Instance.ImageINProcesC = false;
                        CashPassed = true;
                        IsFileReady = true;
                    }
                }
               
            
        }

        else
        {
           
               
                // Without an image record the file is read directly and imgStatus still becomes
                // ORIGINAL on success, but IsFileReady stays false and the cache flags are
                // untouched.
                imgOriginal = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
                if (imgOriginal != null) imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
            
          
        }

        // Only an obtained original marks the stage loaded and passed and raises a refresh. On
        // failure ImageLoadedO and OriginalPassed stay false and only the busy flag is cleared.
        if (imgOriginal != null)
        {
            Reestr.MainForm.Instance.ImageLoadedO = true;
            Reestr.MainForm.Instance.ImageINProcesO = false;
            OriginalPassed = true;
               
            Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Orig);
            }
      


Reestr.MainForm.Instance.ImageINProcesO = false;

  }

  /// <summary>
  /// Thumbnail stage for the next photo, reporting through NImageLoadedTN and NImageINProcessTN.
  /// </summary>
  public void NextPrepareThumbnail()
  {
      Reestr.MainForm.Instance.NImageLoadedTN = false;
          Reestr.MainForm.Instance.NImageINProcessTN = true;
      ThumbnailPassed = false;



         privateId_Thumb = Id;
         privateImageobject_thumb = imageobject;
        if (imageobject != null) Reestr.MainForm.Instance.str += "T" + imageobject.IdVirtualImages.ToString() + "\n";
        // Unlike PrepareThumbnail, a null record skips the loader entirely and the stage is marked
        // done without a refresh.
        if (privateImageobject_thumb != null)
     {
        imgThumbnail = Reestr.MainForm.Instance.GetCurrentRezizedImageThumbNailById(privateImageobject_thumb);

        if (imgThumbnail == null)
        {
            Reestr.MainForm.Instance.NImageLoadedTN = true;
            Reestr.MainForm.Instance.NImageINProcessTN = false;
            ThumbnailPassed = true;
        }
        
        else
        {
            // Only UNKNOWN is raised to THUNBNAIL, yet the refresh is still requested with the
            // copied Id when a better status is kept.
            if (imgStatus == ENUM_IMAGE_STATUS.UNKNOWN) imgStatus = ENUM_IMAGE_STATUS.THUNBNAIL;
            Reestr.MainForm.Instance.NImageLoadedTN = true;
            Reestr.MainForm.Instance.NImageINProcessTN = false;
            ThumbnailPassed = true;
            Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Thumb);
        }
     }
     else
     {
         Reestr.MainForm.Instance.NImageLoadedTN = true;
         Reestr.MainForm.Instance.NImageINProcessTN = false;
         ThumbnailPassed = true;
     }
        // The flags end done and passed whichever branch ran.
        Reestr.MainForm.Instance.NImageINProcessTN = false;
        Reestr.MainForm.Instance.NImageLoadedTN = true;

        ThumbnailPassed = true;
  }

  /// <summary>
  /// Cache stage for the next photo, with the same branching as PrepareFromCash, reporting through
  /// NImageLoadedC and NImageINProcesC and tracing "C" without an underscore.
  /// </summary>
  public void NextPrepareFromCash()
  {
      if (imgFromCash != null) imgFromCash.Dispose();
      imgFromCash = null;
      Reestr.MainForm.Instance.NImageLoadedC = false;
   Reestr.MainForm.Instance.NImageINProcesC = true;
   CashPassed = false;
   

         privateId_Cash = Id;
         privateImageobject_fromcash = imageobject;
         if (imageobject != null) Reestr.MainForm.Instance.str += "C" + imageobject.IdVirtualImages.ToString() + "\n";
         if (boolCashMustBe &&
                 privateImageobject_fromcash != null &&
                 privateImageobject_fromcash.MD5_OfRootImage.Length > 2)
         {
           
               if (privateImageobject_fromcash.arrayOfEditingHistory.Count == 0)
             {
                 if (Reestr.MainForm.Instance.IsCashOfCurrentImageExist(privateImageobject_fromcash))
                 {
                   
                          
                          if (imgFromCash != null) imgFromCash.Dispose();

                          if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                          {
                              Reestr.MainForm.Instance.NImageLoadedC = true;
                              CashPassed = true;
                              Reestr.MainForm.Instance.NImageINProcesC = false;

                          }
                          else if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                           imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                           imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                          {
                              imgFromCash = Reestr.MainForm.Instance.GetCashFromTempFolder(privateImageobject_fromcash);
                              Reestr.MainForm.Instance.NImageLoadedC = true;
                              CashPassed = true;
                              Reestr.MainForm.Instance.NImageINProcesC = false;
                              if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                              imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                              imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                              {
                                  imgStatus = ENUM_IMAGE_STATUS.FROMCASH;
                                  Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Cash);
                              }

                          }

                         




                 }
                 else
                 {
                     IsCashOk = false;
                     Reestr.MainForm.Instance.NImageINProcesC = false;
                     Reestr.MainForm.Instance.NImageLoadedC = false;
                 }


             }
             else
             {
               // Same last-entry cast and edit-cache lookup as in PrepareFromCash, so a
               // non-EditingHistoryObject entry throws here too.
               if ( Reestr.MainForm.Instance.IsCashOfCurrentImageExistHistoryEdition((EditingHistoryObject)privateImageobject_fromcash.arrayOfEditingHistory[privateImageobject_fromcash.arrayOfEditingHistory.Count-1]))
               {
                   if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                   {
                       Reestr.MainForm.Instance.NImageLoadedC = true;
                       CashPassed = true;
                       Reestr.MainForm.Instance.NImageINProcesC = false;

                   }
                   else if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                   imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                  imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                   {
                       imgFromCash = Reestr.MainForm.Instance.GetCashFromTempFolderEditingHistory
                           ((EditingHistoryObject)privateImageobject_fromcash.arrayOfEditingHistory[privateImageobject_fromcash.arrayOfEditingHistory.Count - 1]);
                       Reestr.MainForm.Instance.NImageLoadedC = true;
                       CashPassed = true;
                       Reestr.MainForm.Instance.NImageINProcesC = false;
                       if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                        imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                        imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                       {
                           imgStatus = ENUM_IMAGE_STATUS.FROMCASH;
                           Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Cash);
                       }

                   }

    
               }
               else
               {
                   IsCashOk = false;
                   Reestr.MainForm.Instance.NImageINProcesC = false;
                   Reestr.MainForm.Instance.NImageLoadedC = false;
               }
               // As in PrepareFromCash, the history branch ends marked done whether or not the
               // edit's cache existed.
               Reestr.MainForm.Instance.NImageLoadedC = true;
               CashPassed = true;
               Reestr.MainForm.Instance.NImageINProcesC = false;
               if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
               {
                   Reestr.MainForm.Instance.NImageLoadedC = true;
                   CashPassed = true;
                   Reestr.MainForm.Instance.NImageINProcesC = false;

               }
             }

         }

      // Closing flags for every path, including a disabled cache or a short hash.
      Reestr.MainForm.Instance.NImageINProcesC = false;
 Reestr.MainForm.Instance.NImageLoadedC = true;
 CashPassed = true;
  }

  /// <summary>
  /// The same as PrepareOriginal but for the next photo. It raises NImageINProcesO at the start and
  /// clears it at the end.
  /// </summary>
  public void NextPrepareOriginal()
  {
      Reestr.MainForm.Instance.NImageLoadedO = false;
   Reestr.MainForm.Instance.NImageINProcesO = true;
   OriginalPassed = false;

         // Copies Id and imageobject as the other stages do, so the refresh below reports the
         // photo this call began with.
         privateId_Orig = Id;
         privateImageobject_orig = imageobject;

         isRunning = true;

        IsFileGood = false;
        IsFileReady = false;


        if (imgOriginal != null) imgOriginal.Dispose();
        // Writes an "O" trace entry, without the underscore used by PrepareOriginal.
        if (imageobject != null) Reestr.MainForm.Instance.str += "O" + imageobject.IdVirtualImages.ToString() + "\n";
        if (privateImageobject_orig != null)
        {



            if (privateImageobject_orig.arrayOfEditingHistory.Count == 0)
            {
                imgOriginal = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
                if (imgOriginal != null)
                {
                    // A loaded original also marks the next photo's cache stage done through the
                    // N-prefixed cache flags.
                    Reestr.MainForm.Instance.NImageLoadedC = true;
                    CashPassed = true;
                    Reestr.MainForm.Instance.NImageINProcesC = false;
                    imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
                    IsFileReady = true;
                }



            }
            else
            {
                imgOriginal = Reestr.MainForm.Instance.GetLastImageAfterAllEditingHistory(privateImageobject_orig);
                if (imgOriginal != null)
                {
                    imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
                    Reestr.MainForm.Instance.NImageLoadedC = true;

                    Reestr.MainForm.Instance.NImageINProcesC = false;
                    CashPassed = true;
                    IsFileReady = true;
                }
            }


        }

        else
        {


            // Without an image record the file is read directly; IsFileReady stays false and the
            // cache flags are untouched.
            imgOriginal = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
            if (imgOriginal != null) imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;


        }
        // On failure NImageLoadedO and OriginalPassed stay false and no refresh is raised.
        if (imgOriginal != null)
        {
            Reestr.MainForm.Instance.NImageLoadedO = true;
            OriginalPassed = true;
            
            Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Orig);
        }



        Reestr.MainForm.Instance.NImageINProcesO = false;
  }

  /// <summary>
  /// Thumbnail stage for the previous photo, reporting through PImageLoadedTN and
  /// PImageINProcessTN. Unlike the other thumbnail stages it writes no trace entry to str.
  /// </summary>
  public void PrevPrepareThumbnail()
  {
      Reestr.MainForm.Instance.PImageLoadedTN = false;
          Reestr.MainForm.Instance.PImageINProcessTN = true;
      ThumbnailPassed = false;

         privateId_Thumb = Id;
         privateImageobject_thumb = imageobject;

     // A null record skips the loader and the stage is marked done without a refresh.
     if (privateImageobject_thumb != null)
     {
        imgThumbnail = Reestr.MainForm.Instance.GetCurrentRezizedImageThumbNailById(privateImageobject_thumb);

        if (imgThumbnail == null)
        {
            Reestr.MainForm.Instance.PImageLoadedTN = true;
            Reestr.MainForm.Instance.PImageINProcessTN = false;
            ThumbnailPassed = true;
        }
        
        else
        {
            // Only UNKNOWN is raised to THUNBNAIL, so a previous photo already showing its cache
            // or original keeps that status.
            if (imgStatus == ENUM_IMAGE_STATUS.UNKNOWN) imgStatus = ENUM_IMAGE_STATUS.THUNBNAIL;
            Reestr.MainForm.Instance.PImageLoadedTN = true;
            Reestr.MainForm.Instance.PImageINProcessTN = false;
            ThumbnailPassed = true;
            Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Thumb);
        }
     }
     else
     {
         Reestr.MainForm.Instance.PImageLoadedTN = true;
         Reestr.MainForm.Instance.PImageINProcessTN = false;
         ThumbnailPassed = true;
     }
        Reestr.MainForm.Instance.PImageINProcessTN = false;
        Reestr.MainForm.Instance.PImageLoadedTN = true;

        ThumbnailPassed = true;
  }

  /// <summary>
  /// Cache stage for the previous photo, with the same branching as PrepareFromCash through
  /// PImageLoadedC and PImageINProcesC, and no trace entry.
  /// </summary>
  public void PrevPrepareFromCash()
  {

      if (imgFromCash != null) imgFromCash.Dispose();
      imgFromCash = null;
      Reestr.MainForm.Instance.PImageLoadedC = false;
          Reestr.MainForm.Instance.PImageINProcesC = true;
      CashPassed = false;


         privateId_Cash = Id;
         privateImageobject_fromcash = imageobject;

         if (boolCashMustBe &&
                 privateImageobject_fromcash != null &&
                 privateImageobject_fromcash.MD5_OfRootImage.Length > 2)
         {

             // Example: a record with no edits, a cache file present and imgStatus UNKNOWN ends
             // with imgFromCash loaded, status FROMCASH and one refresh for privateId_Cash.
             if (privateImageobject_fromcash.arrayOfEditingHistory.Count == 0)
             {
                 if (Reestr.MainForm.Instance.IsCashOfCurrentImageExist(privateImageobject_fromcash))
                 {
                     if (imgFromCash != null) imgFromCash.Dispose();

                     if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                     {
                         Reestr.MainForm.Instance.PImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.PImageINProcesC = false;

                     }
                     else if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                      imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                      imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                     {
                         imgFromCash = Reestr.MainForm.Instance.GetCashFromTempFolder(privateImageobject_fromcash);
                         Reestr.MainForm.Instance.PImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.PImageINProcesC = false;
                         if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                         imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                         imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                         {
                             imgStatus = ENUM_IMAGE_STATUS.FROMCASH;
                             Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Cash);
                         }

                     }






                 }
                 else
                 {
                     // A miss clears IsCashOk and leaves imgFromCash null; the closing lines still
                     // mark the stage loaded.
                     IsCashOk = false;
                     Reestr.MainForm.Instance.PImageINProcesC = false;
                     Reestr.MainForm.Instance.PImageLoadedC = false;
                 }


             }
             else
             {
                 if (Reestr.MainForm.Instance.IsCashOfCurrentImageExistHistoryEdition((EditingHistoryObject)privateImageobject_fromcash.arrayOfEditingHistory[privateImageobject_fromcash.arrayOfEditingHistory.Count - 1]))
                 {
                     if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                     {
                         Reestr.MainForm.Instance.PImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.PImageINProcesC = false;

                     }
                     else if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                   imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                  imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                     {
                         imgFromCash = Reestr.MainForm.Instance.GetCashFromTempFolderEditingHistory
                             ((EditingHistoryObject)privateImageobject_fromcash.arrayOfEditingHistory[privateImageobject_fromcash.arrayOfEditingHistory.Count - 1]);
                         Reestr.MainForm.Instance.PImageLoadedC = true;
                         CashPassed = true;
                         Reestr.MainForm.Instance.PImageINProcesC = false;
                         if (imgStatus == ENUM_IMAGE_STATUS.THUNBNAIL |
                        imgStatus == ENUM_IMAGE_STATUS.FROMCASH |
                        imgStatus == ENUM_IMAGE_STATUS.UNKNOWN)
                         {
                             imgStatus = ENUM_IMAGE_STATUS.FROMCASH;
                             Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Cash);
                         }

                     }

         

                 }
                 else
                 {
                     IsCashOk = false;
                     Reestr.MainForm.Instance.PImageINProcesC = false;
                     Reestr.MainForm.Instance.PImageLoadedC = false;
                 }
                 // The history branch ends marked done whether or not the edit's cache existed.
                 Reestr.MainForm.Instance.PImageLoadedC = true;
                 CashPassed = true;
                 Reestr.MainForm.Instance.PImageINProcesC = false;
                 if (imgStatus == ENUM_IMAGE_STATUS.ORIGINAL)
                 {
                     Reestr.MainForm.Instance.PImageLoadedC = true;
                     CashPassed = true;
                     Reestr.MainForm.Instance.PImageINProcesC = false;

                 }
             }

         }

      // Closing flags for every path, so PImageLoadedC says only that the attempt ended.
      Reestr.MainForm.Instance.PImageINProcesC = false;
 Reestr.MainForm.Instance.PImageLoadedC = true;
 CashPassed = true;
  }

  /// <summary>
  /// The same as NextPrepareOriginal but for the previous photo, using the P-prefixed flags.
  /// </summary>
  public void PrevPrepareOriginal()
  {
      // Raises PImageINProcesO and clears PImageLoadedO and OriginalPassed before any loading
      // starts.
      Reestr.MainForm.Instance.PImageLoadedO = false;
   Reestr.MainForm.Instance.PImageINProcesO = true;
   OriginalPassed = false;

         privateId_Orig = Id;
         privateImageobject_orig = imageobject;

         isRunning = true;

        IsFileGood = false;
        IsFileReady = false;


        // The old original is disposed and then replaced by the loader's result, which may be
        // null.
        if (imgOriginal != null) imgOriginal.Dispose();
        if (privateImageobject_orig != null)
        {



            if (privateImageobject_orig.arrayOfEditingHistory.Count == 0)
            {
                imgOriginal = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
                if (imgOriginal != null)
                {
                    // A loaded original also marks the previous photo's cache stage done through
                    // the P-prefixed cache flags.
                    Reestr.MainForm.Instance.PImageLoadedC = true;
                    CashPassed = true;
                    Reestr.MainForm.Instance.PImageINProcesC = false;
                    imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
                    IsFileReady = true;
                }



            }
            else
            {
                imgOriginal = Reestr.MainForm.Instance.GetLastImageAfterAllEditingHistory(privateImageobject_orig);
                if (imgOriginal != null)
                {
                    imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;
                    Reestr.MainForm.Instance.PImageLoadedC = true;

                    Reestr.MainForm.Instance.PImageINProcesC = false;
                    CashPassed = true;
                    IsFileReady = true;
                }
            }


        }

        else
        {


            // Without an image record the file is read directly; IsFileReady stays false and the
            // cache flags are untouched.
            imgOriginal = Reestr.MainForm.Instance.GetImageFromFileName(strFullFileName, Path.GetExtension(strFullFileName));
            if (imgOriginal != null) imgStatus = ENUM_IMAGE_STATUS.ORIGINAL;


        }
        // On failure PImageLoadedO and OriginalPassed stay false and no refresh is raised.
        if (imgOriginal != null)
        {
            Reestr.MainForm.Instance.PImageLoadedO = true;
            OriginalPassed = true;

            Reestr.MainForm.Instance.RefreshCurrentImage_LoadingComplite2(privateId_Orig);
        }



        Reestr.MainForm.Instance.PImageINProcesO = false;
  }

  
 }

  
}
