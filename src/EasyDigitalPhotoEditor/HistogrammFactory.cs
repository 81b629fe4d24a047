/*
 * Builds per-level counts for red, green, blue and a weighted grey channel from a bitmap and draws
 * them as line curves on a new image. CreateBaseForHistogramm must run first: it locks the bitmap,
 * has GetHistogramm fill the four shared 256-entry arrays, and sets ready. PrepareImageHistogramm
 * reads those arrays, scales every curve by the single largest count, either linearly or by log10,
 * and draws grid, range markers and the selected channels. Before ready is set, it returns only a
 * blank background.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor
{

    class HistogrammFactory
    {
       public bool ready = false;
       public long[] Red;
       public long[] Green;      
       public long[] Blue;        
       public long[] Grey;

       public void CreateBaseForHistogramm(Bitmap bmp)
       {
           // Locking with Format24bppRgb makes GDI+ hand over 3-byte pixels whatever the bitmap's
           // own format, which is the layout GetHistogramm walks.
           System.Drawing.Imaging.BitmapData pic32Data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                                  System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

           if (pic32Data.PixelFormat != PixelFormat.Format24bppRgb)
           {
               throw new ArgumentException();
           }

           GetHistogramm(pic32Data);

           bmp.UnlockBits(pic32Data);

           ready = true;
       }

     public Image PrepareImageHistogramm(int width, int height, bool bool_r, bool bool_g, bool bool_b, bool bool_all, bool bool_grey, bool log, int begin, int end)
        {
            Image img = new Bitmap(width, height);
            Graphics gr = Graphics.FromImage(img);
           // Maps a level from 0..255 to a pixel column, e.g. width 512 and begin 64 give
           // 512/255*64 = 128.5, truncated to 128.
           int begin1=(int)(((float)width/(float)255)*(float)begin);
           int end1=(int)(((float)width/(float)255)*(float)end);
                 
            SolidBrush backBrush = new SolidBrush(Color.FromArgb(250,250,250));
            gr.FillRectangle(backBrush, 0,0,width, height );
            backBrush.Dispose();
          
            // Without counts from CreateBaseForHistogramm, only the filled background is returned.
            if (ready)
            {           
            long ymax = 0;

            // One maximum across all four channels, so every curve shares the same vertical scale
            // and stays comparable.
            for (int i = 0; i < 256; i++ )
            {
                if (Red[i] >ymax) ymax = Red[i];
                if (Green[i] > ymax) ymax = Green[i];
                if (Blue[i] > ymax) ymax = Blue[i];
                if (Grey[i] > ymax) ymax = Grey[i];                    
            }

            float ym  = 0;
            if(log==true)
            {
                // Log scale puts log10(ymax) at the top, e.g. ymax 10000 and height 200 give ym
                // 50, so a count of 100 lands at 200 - 2*50 = 100.
                ym = height / (float)(Math.Log10((float)ymax));                              
            } 
            else            
            {
            // Linear scale puts the largest count at y = 0 and a zero count at the bottom edge.
            ym =  (float) height / (float) ymax ;           
            }

            // Horizontal pixels per level, e.g. width 512 gives 2 pixels per level.
            float xm = width / 256.0f;
            
            
            Pen gridPen = new Pen(Color.FromArgb(210,235,255),1.0f);
            // Sixteen vertical grid lines, one every 16 levels, and sixteen horizontal ones at
            // equal fractions of the height.
            for (int i = 0; i < 256; i+=16)
            {
            gr.DrawLine(gridPen, i*xm, 0,i*xm, height);
            gr.DrawLine(gridPen, 0,(float)i*(float)height/(float)256, width,(float)i*(float)height/(float)256);

            }      
            gridPen.Dispose();
                      
            Pen markerPen = new Pen(Color.FromArgb(60,50,50),1.0f);
            // Markers are drawn only for a bound that has been moved off the full 0..255 range.
            if (end !=255)
                    { 
                     gr.DrawLine(markerPen, end1,0, end1,height);
                    }
            if (begin!=0)
                    {                        
                     gr.DrawLine(markerPen, begin1,0, begin1,height);                     
                    }            
            markerPen.Dispose();
            
            
            // Set after the grid and markers, so only the curves are anti-aliased.
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;


            Pen redPen = new Pen(Color.FromArgb(255, 51,0),2.0f);

            Pen greenPen = new Pen(Color.FromArgb(0,153,0),2.0f);

            Pen bluePen = new Pen(Color.FromArgb(0, 102, 204),2.0f);

            Pen gryPen = new Pen(Color.FromArgb(130, 130, 130),2.0f);

            // Thin pens draw the parts of the curves lying outside the selected begin..end range.
            Pen redPen01 = new Pen(Color.FromArgb(255, 51,0),1.0f);
            Pen greenPen01 = new Pen(Color.FromArgb(0,153,0),1.0f);
            Pen bluePen01 = new Pen(Color.FromArgb(0, 102, 204),1.0f);
            Pen gryPen01 = new Pen(Color.FromArgb(170, 170,170),1.0f);

            // Per channel, one pair holds the previous point and another the current one: red uses
            // prexx/prex to prerr/prer, green preyy/prer1 to prerr1/prer2, blue prer11/prer3 to
            // prey11/prey, grey prerr2/prey1 to prer12/prey2.
            long prex,prer,prey,prer1,prey1,prer2,prey2, prer3;
            
            
            if (log == true)
            {            
                // Log10 of a zero count is negative infinity, so, as in the loop, an empty level 0
                // starts at the bottom edge.
                prex = Red[0] != 0 ? (height - (long)(Math.Log10(Red[0])*ym)) : height;
                prer = Red[0] != 0 ? (height - (long)(Math.Log10(Red[0])*ym)) : height;
                prer1 = Green[0] != 0 ? (height - (long)(Math.Log10(Green[0])*ym)) : height;
               prer2 = Green[0] != 0 ? (height - (long)(Math.Log10(Green[0])*ym)) : height;
                prer3 = Blue[0] != 0 ? (height - (long)(Math.Log10(Blue[0])*ym)) : height;
                prey = Blue[0] != 0 ? (height - (long)(Math.Log10(Blue[0])*ym)) : height;
                prey1 = Grey[0] != 0 ? (height - (long)(Math.Log10(Grey[0])*ym)) : height;
                prey2 = Grey[0] != 0 ? (height - (long)(Math.Log10(Grey[0])*ym)) : height;

             }
             else
             {
                prex=(height - (long)(Red[0]*ym));
                prer = (height - (long)(Red[0]*ym));
                prer1=(height - (long)(Green[0]*ym));
               prer2=(height - (long)(Green[0]*ym));
                prer3=(height - (long)(Blue[0]*ym));
                prey = (height - (long)(Blue[0]*ym));
                prey1 = (height - (long)(Grey[0]*ym));
                prey2 = (height - (long)(Grey[0]*ym));                
             }

            // With previous x at 1, the first pass draws a one-pixel segment from x = 1 back to
            // level 0 at x = 0.
            long prexx =1;
            long prerr=1;
            long preyy=1;
            long prerr1=1;
            long prer11=1;
            long prey11=1; 
            long prerr2=1;
            long prer12=1;

            for (int i = 0; i < 256; i+=1)
            {                   
                      
                     // All four channels share the same x for level i.
                     prerr=(long)(i*xm);
                     prerr1=(long)(i*xm);
                     prey11=(long)(i*xm);
                     prer12=(long)(i*xm);


                    if (log == true)
                    {
                        // Reset to the bottom edge each pass so a zero count, whose log would be
                        // negative infinity, keeps the curve on the baseline.
                        prer = height;
                        prer2 = height;
                        prey = height;
                        prey2 = height;
                        if (Red[i] != 0) prer = (height - (long)(Math.Log10(Red[i])*ym));
                        if (Green[i] != 0) prer2 = (height - (long)(Math.Log10(Green[i]) * ym));
                        if (Blue[i] != 0) prey = (height - (long)(Math.Log10(Blue[i]) * ym));
                        if (Grey[i] != 0) prey2 = (height - (long)(Math.Log10(Grey[i]) * ym));
                        
                    }
                    else
                    {                
                    // For example height 200 and ymax 1000 give ym 0.2, so a count of 250 lands at
                    // y = 200 - 50 = 150.
                    prer=(height - (long)(Red[i]*ym));
                    prer2 = (height - (long)(Green[i]*ym));                     
                    prey=(height - (long)(Blue[i]*ym));                     
                    prey2=(height - (long)(Grey[i]*ym));                     
                    }
                    
                    // Any exception from a drawing call is swallowed, so drawing goes on with the
                    // next level.
                    try
                    {
                        // With the full range selected, every segment is drawn thick.
                        if (end !=255 || begin!=0)
                        {
                            // A segment is drawn thick only when its end column lies strictly
                            // between the two marker columns.
                            if ((prerr> begin1)&&(prerr< end1))
                            {
                                if (bool_r == true || bool_all == true) gr.DrawLine(redPen, prexx, prex, prerr, prer); 
                                if (bool_g == true || bool_all == true) gr.DrawLine(greenPen, preyy, prer1, prerr1, prer2);
                                if (bool_b == true || bool_all == true) gr.DrawLine(bluePen, prer11, prer3, prey11, prey);
                                if (bool_grey == true || bool_all == true) gr.DrawLine(gryPen, prerr2, prey1, prer12, prey2);
                            }

                            else
                            {
                                if (bool_r == true || bool_all == true) gr.DrawLine(redPen01, prexx, prex, prerr, prer); 
                                if (bool_g == true || bool_all == true) gr.DrawLine(greenPen01, preyy, prer1, prerr1, prer2);
                                if (bool_b == true || bool_all == true) gr.DrawLine(bluePen01, prer11, prer3, prey11, prey);
                                if (bool_grey == true || bool_all == true) gr.DrawLine(gryPen01, prerr2, prey1, prer12, prey2);
                            }

                        }
                       else 
                       {
                                if (bool_r == true || bool_all == true) gr.DrawLine(redPen, prexx, prex, prerr, prer); 
                                if (bool_g == true || bool_all == true) gr.DrawLine(greenPen, preyy, prer1, prerr1, prer2);
                                if (bool_b == true || bool_all == true) gr.DrawLine(bluePen, prer11, prer3, prey11, prey);
                                if (bool_grey == true || bool_all == true) gr.DrawLine(gryPen, prerr2, prey1, prer12, prey2);
                        }
                    }
                    catch { }
                  
                    // The current points become the previous ones, so the next pass joins level i
                    // to level i+1.
                    prexx = prerr;
                    prex = prer;
                    preyy = prerr1;
                    prer1 = prer2;
                    prer11 = prey11;
                    prer3 = prey;
                    prerr2 = prer12;
                    prey1 = prey2;
            }
            
            redPen.Dispose(); greenPen.Dispose(); bluePen.Dispose(); gryPen.Dispose();
            redPen01.Dispose(); greenPen01.Dispose(); bluePen01.Dispose(); gryPen01.Dispose();
            }
            gr.Dispose();
            return  img;
        }

    #region Unsafe coding
    /// <summary>
    /// Allocates fresh arrays on each call, so counts from an earlier bitmap never carry over.
    /// </summary>
    private unsafe void GetHistogramm(BitmapData imageData)
    {
        Red = new long[256];
        Green = new long[256];
        Blue = new long[256];
        Grey = new long[256];

        for (int i = 0; i < 256; i++)
        {
            Red[i] = 0;
            Green[i] = 0;
            Blue[i] = 0;
            Grey[i] = 0;

        }

        // get image dimension
       int width = imageData.Width;
       int height = imageData.Height;

        // calculate offset
       int  stopOffset = imageData.Stride - width * 3;

        // do the job
        byte* src = (byte*)imageData.Scan0.ToPointer();
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++, src += 3)
            {
                // 24bpp pixels are stored blue, green, red in memory, so byte 2 is red and byte 0
                // is blue.
                Red[src[2]]++;
                Green[src[1]]++;
                Blue[src[0]]++;
                // Weighted grey level with weights summing to 1024, so the result stays in 0..255,
                // e.g. pure white gives 255*1024/1024 = 255.
                Grey[(int)(byte)((src[0] * 117 + src[1] * 601 + src[2] * 306) / 1024)]++;
            }
            // Skips the row padding so src starts on the first pixel of the next row.
            src = src + stopOffset;
        }
    }
    #endregion

}

}
