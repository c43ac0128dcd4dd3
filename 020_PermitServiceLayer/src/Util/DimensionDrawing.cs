/*
 * Renders axle diagrams as bitmaps: wheel circles, stepped dimension lines for each gap between
 * axles, a vertical line per axle with weight labels, and totals underneath. Both drawing methods
 * follow the same path. They lay out axle centres from left to right and record a start and an end
 * point for each gap in an array of length 2 × (axles − 1). They then take the first point and
 * every odd-indexed point as the list of axle-centre X positions, and draw lines, ticks and text
 * from those two arrays. configuration is a hyphen-separated list of axle counts per group, which
 * decides the boxes or bars drawn over the groups. converDecimalToFtIn formats the spacing labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using PermitGenUtil.Util;
using System.Web;

namespace PermitServiceLayer.Util
{
    public class DimensionDrawing
    {
        public DimensionDrawing()
        {
        }

        /// <summary>
        /// Draws on a fixed 400×400 canvas placed by startX and startY. spacing[k] is the pixel gap
        /// between the edges of circle k and circle k+1, and weight needs one value per axle.
        /// numberOfAxles must be at least two: one axle leaves points empty, and zero gives a
        /// negative array size. The returned bitmap is not disposed here, so the caller owns it.
        /// </summary>
        public static Bitmap drawDimension(int numberOfAxles, int[] spacing, double[] weight, int startX, int startY, string configuration)
        {
            Bitmap oBitmap = new Bitmap(400, 400);
            Graphics oGrahics = Graphics.FromImage(oBitmap);
            oGrahics.Clear(System.Drawing.Color.White);
            Pen oPen = new Pen(System.Drawing.Color.Black, 0);
            FontFamily oFontFamily = new FontFamily(GenericFontFamilies.Serif);
            Font oFont = new Font(oFontFamily, 16);
            Font oStringFont = new Font(oFontFamily, 8);
            Font oWeightFont = new Font(oFontFamily, 6);
            SolidBrush oSolidBrush = new SolidBrush(System.Drawing.Color.Blue);
            SolidBrush oSolidBlackBrush = new SolidBrush(System.Drawing.Color.Black);
            try
            {
            char[] chars = new char[] { '-' };
            string[] spaceArray = configuration.Split(chars);
            int numberOfColumn = numberOfAxles;
            int initialX = startX;
            int initialY = startY+90;
            int ellipsHeight = 20;
            int ellipsWidth = 20;
            double totalLength = 0;
            Point[] points;
            // Sum of the raw gaps; it is printed unformatted under the overall line at the end.
            for (int i = 0; i < spacing.Length; i++)
            {
                totalLength = totalLength + Convert.ToDouble(spacing[i]);
            }

            // One start/end pair per gap, so 3 axles give 4 points.
            points = new Point[((numberOfColumn - 2) * 2) + 2];                       
            int axeleLineBreakY = initialY + 30;
            int counter = 0;
            int j = 0;
            // Each pass draws one 20 px circle. While a gap remains, it records this circle's
            // centre and the next circle's centre at the current line height, then moves 10 px
            // down, so the gap lines step down like stairs. Example: startX 0 and spacing {50, 40}
            // give circles at X 0, 70 and 130, and points (10,y), (80,y), (80,y+10), (140,y+10)
            // with y = startY + 120.
            for (int i=0;i<numberOfColumn;i++)
            {
                Rectangle ellips = new Rectangle(initialX, initialY - 10, ellipsWidth, ellipsHeight);
                oGrahics.DrawEllipse(oPen, ellips);
                if(j<spacing.Length)
                {
                    if (counter < points.Length)
                    {
                        points[counter] = new Point(initialX + 10, axeleLineBreakY);
                    }
                    initialX = initialX + ellipsWidth + spacing[j];
                    if (counter < points.Length)
                    {
                        points[counter + 1] = new Point(initialX + 10, axeleLineBreakY);
                    }
                }
                counter = counter + 2;
                axeleLineBreakY = axeleLineBreakY + 10;
                j++;
            }

            int spaceArrayIndex = 0;
            int total = 0;
            List<int> pointArray = new List<int>();
            // Keeps index 0 and every odd index, which are the first centre and the end centre of
            // each gap, giving one X per axle: {10, 80, 140} in the example above.
            for (int i = 0; i < points.Length; i++)
            {
                if (i == 0)
                {
                    pointArray.Add(points[i].X);
                }
                else if ((i % 2) != 0)
                {
                    pointArray.Add(points[i].X);
                }
            }

            // total becomes the index of the last axle in group m and spaceArrayIndex the index of
            // its first, so the rectangle runs from 10 px left of the first centre to the last
            // centre. Each group gets a line along the rectangle's bottom edge; only the first
            // group gets the whole rectangle. Example "1-2" on three axles: group 0 covers index 0
            // to 0 and group 1 covers index 1 to 2. The group sizes must add up to at most
            // numberOfAxles, or pointArray is indexed past its end.
            for (int m = 0; m < spaceArray.Length; m++)
            {
                if (m == 0)
                {
                    total = total + Convert.ToInt32(spaceArray[m])-1;
                }
                else if (m == spaceArray.Length-1)
                {
                    total = total + Convert.ToInt32(spaceArray[m]);
                }
                else
                {
                    total = total + Convert.ToInt32(spaceArray[m]);
                }
                Rectangle rect1 = new Rectangle(pointArray.ToArray()[spaceArrayIndex] - 10, startY, pointArray.ToArray()[total] - pointArray.ToArray()[spaceArrayIndex] + 10, 90);
                oGrahics.DrawLine(oPen, rect1.X, startY + rect1.Height, rect1.X + rect1.Width, startY + rect1.Height);
                spaceArrayIndex = spaceArrayIndex + Convert.ToInt32(spaceArray[m]);
                if (m == 0)
                {
                    oGrahics.DrawRectangle(oPen, rect1);
                }
            }

            // Three points for a curve in front of the first group. It runs from the first box's
            // left edge at startY + 20, out to 30 px left of startX, and down to 60 px left of the
            // first axle centre at startY + 60.
            Point[] drawingFrame = new Point[3];
            drawingFrame[0].X = points[0].X - 10;
            drawingFrame[0].Y = startY + 20 ;
            drawingFrame[1].X = startX - 30;
            drawingFrame[1].Y = startY + 28 ;
            drawingFrame[2].X = points[0].X - 60;
            drawingFrame[2].Y = startY + 60 ;

            oGrahics.DrawCurve(oPen, drawingFrame);
            // Drops from the curve's end to 30 px above the first gap line, then runs right to the
            // first axle centre.
            oGrahics.DrawLine(oPen, drawingFrame[2], new Point(drawingFrame[2].X, points[0].Y-30));
            oGrahics.DrawLine(oPen, new Point(points[0].X, points[0].Y - 30), new Point(drawingFrame[2].X, points[0].Y - 30));

            drawingFrame[2].X = points[0].X- 10;
            drawingFrame[2].Y = points[0].Y;
            // Redraws the first box's left edge from the curve's start downward in white, erasing
            // it there, then switches the pen back to black.
            oPen.Color = System.Drawing.Color.White;
            oGrahics.DrawLine(oPen, drawingFrame[0], drawingFrame[2]);
            oPen.Color = System.Drawing.Color.Black;
            int i1 = 0;
            int j1 = 0;
            // One pass per gap draws the gap line and its spacing label, centred between the gap's
            // two points.
            while (i1 < (points.Length-1))
            {
                oGrahics.DrawLine(oPen, points[i1], points[i1 + 1]);
                oGrahics.DrawString(converDecimalToFtIn((spacing[j1]).ToString()), oStringFont, oSolidBrush, ((points[i1].X + points[i1+1].X) / 2), points[i1].Y);
                i1 = i1 + 2;
                j1 = j1 + 1;
            }
            // A 6 px vertical tick at every gap end point.
            for (int k = 0; k < points.Length; k++)
            {
                Point point1 = new Point();
                Point point2 = new Point();
                point1.Y = points[k].Y - 3;
                point1.X = points[k].X;
                point2.Y = points[k].Y + 3;
                point2.X = points[k].X;
                oGrahics.DrawLine(oPen, point1, point2);
            }
            // A vertical line through each axle centre, from 20 px above the first gap line to 10
            // px below the last, with weight[j2] printed beneath it.
            for(int j2=0; j2 < pointArray.Count; j2++)
            {
                Point point3 = new Point();
                Point point4 = new Point();
                point3.X = Convert.ToInt32(pointArray.ToArray()[j2]);
                point3.Y = points[0].Y - 20;
                point4.X = Convert.ToInt32(pointArray.ToArray()[j2]);
                point4.Y = points[points.Length - 1].Y + 10;
                oGrahics.DrawLine(oPen, point3, point4);
                oGrahics.DrawString(weight[j2].ToString(), oWeightFont, oSolidBlackBrush, point3.X - 5, point4.Y + 5);
            }
            // The overall line sits 50 px below the last gap line, runs from the first axle centre
            // to the last, and is labelled with totalLength.
            Point point5 = new Point();
            point5.X = points[0].X;
            point5.Y = points[points.Length - 1].Y + 50;
            Point point6 = new Point();
            point6.X = points[points.Length - 1].X;
            point6.Y = points[points.Length - 1].Y + 50;
            oGrahics.DrawLine(oPen, point5, point6);
            oGrahics.DrawString(totalLength.ToString() , oStringFont, oSolidBrush, (point5.X + point6.X) / 2, point5.Y);
            oGrahics.DrawString("Number Of Axles:" + numberOfAxles.ToString(), oFont, oSolidBrush, startX, points[points.Length - 1].Y + 70);

            // Reuses point5 and point6 for 6 px end ticks, first at the left end and then at the
            // right end.
            point5.Y = point5.Y - 3;
            point6.Y = point5.Y + 6;
            point6.X = point5.X;
            oGrahics.DrawLine(oPen, point5, point6);
            point5.X = points[points.Length - 1].X;
            point6.X = point5.X;
            oGrahics.DrawLine(oPen, point5, point6);
            }
            finally
            {
                // Disposes every GDI object created above even when drawing throws; the bitmap
                // itself is left to the caller.
                oGrahics.Dispose();
                oPen.Dispose();
                oFont.Dispose();
                oStringFont.Dispose();
                oWeightFont.Dispose();
                oFontFamily.Dispose();
                oSolidBrush.Dispose();
                oSolidBlackBrush.Dispose();
            }
            return oBitmap;
        }

        /// <summary>
        /// Draws on a 600×400 canvas. A fixed outline and fixed wheel positions on the left hold
        /// the first axle group, and the remaining axles are placed from X 230 using rounded
        /// spacing values. Spacing, weight and total labels appear only when drawstring is true;
        /// the axle count, overhang labels and axle numbers are always drawn. startX sets only the
        /// X of the summary text. A configuration starting with "3" puts three axles in the fixed
        /// part; any other value puts two.
        /// </summary>
        public static Bitmap drawDimensionNew(int numberOfAxles, double[] spacing, double[] weight, int startX, int startY, string configuration, bool drawstring,string frontOverHang,string rearOverHang)
        {
            string[] spaceArray = configuration.Split(new char[] { '-' });
            Bitmap oBitmap = new Bitmap(600, 400);
            Graphics oGrahics = Graphics.FromImage(oBitmap);
            oGrahics.Clear(System.Drawing.Color.White);
            Pen oPen = new Pen(System.Drawing.Color.Black, 0);
            FontFamily oFontFamily = new FontFamily(GenericFontFamilies.Serif);
            Font oFont = new Font(oFontFamily, 12);
            Font oStringFont = new Font(oFontFamily, 8);
            Font oWeightFont = new Font(oFontFamily, 6);
            SolidBrush oSolidBrush = null;
            // ADA-compliant sessions get black text instead of blue.
            if (GenUtil.Util.OO.ODOWSettings.SessionContext.IsADACompliant)
            {
                oSolidBrush = new SolidBrush(System.Drawing.Color.Black);
            }
            else
            {
                oSolidBrush = new SolidBrush(System.Drawing.Color.Blue);
            }
            SolidBrush oSolidBlackBrush = new SolidBrush(System.Drawing.Color.Black);
            try
            {
        
            
            // The outline polygon is built from fixed pixel corners. Point is a value type, so
            // each Add stores a copy and point1 and point2 can be reused.
            Point point1 = new Point();
            Point point2 = new Point();
            List<Point> lstpoint = new List<Point>();
            point1.X = 50;
            point1.Y = 50;

            point2.X = 90;
            point2.Y = 50;
            lstpoint.Add(point2);
            lstpoint.Add(point1);

            point2.Y = 80;
            point2.X = 45;
            lstpoint.Add(point2);

            point1.X = 5;
            point1.Y = 90;
            lstpoint.Add(point1);

            point1.X = 5;
            point1.Y = 135;
            lstpoint.Add(point1);

            point1.X = 10;
            point1.Y = 125;
            lstpoint.Add(point1);

            point1.X = 40;
            point1.Y = 125;
            lstpoint.Add(point1);

            point1.X = 45;
            point1.Y = 135;
            lstpoint.Add(point1);

            point1.X = 80;
            point1.Y = 135;
            lstpoint.Add(point1);

            point1.X = 80;
            point1.Y = 133;
            lstpoint.Add(point1);

            point1.X = 200;
            point1.Y = 133;
            lstpoint.Add(point1);

            point1.X = 200;
            point1.Y = 120;
            lstpoint.Add(point1);

            point1.X = 90;
            point1.Y = 120;
            lstpoint.Add(point1);

            point1.X = 90;
            point1.Y = 133;
            lstpoint.Add(point1);

            // Wheel of the first axle, centre X 25; that centre starts the first gap line.
            Rectangle ellips = new Rectangle(10, 133, 30, 30);           
            oGrahics.DrawEllipse(oPen, ellips);

            oGrahics.DrawPolygon(oPen, lstpoint.ToArray());

            // Front overhang dimension from X 1 to 50 at Y 175 with end ticks, drawn only when a
            // value is given. The text is printed as passed.
            if (!string.IsNullOrEmpty(frontOverHang))
            {
                oGrahics.DrawLine(oPen, 1, 175, 50, 175);
                oGrahics.DrawLine(oPen, 1, 170, 1, 180);
                oGrahics.DrawLine(oPen, 50, 170, 50, 180);
                oGrahics.DrawString("Front Overhang:" + frontOverHang, oStringFont, oSolidBrush, 25, 200);
            }

            ellips = new Rectangle(20, 143, 10, 10);
            // A leading "3" adds a wheel centred at X 145 before the wheel centred at X 185.
            if (configuration.Trim().StartsWith("3"))
            {
                ellips = new Rectangle(130, 133, 30, 30);
                oGrahics.DrawEllipse(oPen, ellips);

                ellips = new Rectangle(140, 143, 10, 10);
            }
            oGrahics.DrawLine(oPen, new Point(160, 120), new Point(155, 105));
            oGrahics.DrawCurve(oPen, new Point[] { new Point(160, 120), new Point(170, 118), new Point(165, 110), new Point(155, 105) });

            ellips = new Rectangle(170, 133, 30, 30);
            oGrahics.DrawEllipse(oPen, ellips);

            ellips = new Rectangle(180, 143, 10, 10);

            oGrahics.DrawLine(oPen, new Point(5, 130), new Point(5, 135));

            ellips = new Rectangle(3, 135, 4, 10);

            int ellipsHeight = 30;
            int ellipsWidth = 30;

            // Axles placed by the loop start here. Their circles are 30 px wide, so each centre is
            // at initialX + 15.
            int initialX = 230;
            int initialY = 133;
            int axeleLineBreakY = initialY+ ellipsHeight;
            // Uses the same pair-per-gap layout as drawDimension. numberOfAxles must be at least
            // the number of fixed axles, plus one when there is more than one group, so that the
            // hard-coded slots below fit.
            Point[] points1 = new Point[((numberOfAxles - 2) * 2) + 2];
            // Begin is the spacing index and End the points1 slot where the loop starts. Both
            // point just past what the fixed part filled in.
            int Begin = 1;
            int End = 3;
            // Three fixed axles: gap 0 runs from X 25 to 145 at Y 168 and gap 1 from 145 to 185 at
            // Y 178. With more groups, gap 2 starts at 185 on Y 188 and the loop must supply its
            // end.
            if (configuration.Trim().StartsWith("3"))
            {
                points1[0].X = 25;
                points1[0].Y = 168;

                points1[1].X = 145;
                points1[1].Y = 168;

                points1[2].X = 145;
                points1[2].Y = 178;

                points1[3].X = 185;
                points1[3].Y = 178;

                if (spaceArray.Length > 1)
                {
                    points1[4].X = 185;
                    points1[4].Y = 188;
                }

                axeleLineBreakY = 188;
                Begin = 2;
                End = 5;
            }
            else
            {
                // Two fixed axles: gap 0 runs from X 25 to 185 at Y 168. With more groups, gap 1
                // starts at 185 on Y 178.
                points1[0].X = 25;
                points1[0].Y = 168;

                points1[1].X = 185;
                points1[1].Y = 168;

                if (spaceArray.Length > 1)
                {
                    points1[2].X = 185;
                    points1[2].Y = 178;
                }

                axeleLineBreakY = 178;
            }
            // With a single group no gap is left open, so the loop starts one spacing later. A "2"
            // or "3" configuration whose axle count equals that group then skips the loop
            // entirely.
            if(spaceArray.Length == 1)
            {
                Begin = Begin + 1;
            }
            int j1 = Begin;
            int counter = End;
            int i = Begin;
            // i and j1 both advance on every pass, including passes cut short by continue. j1
            // indexes spacing, and counter moves two points1 slots per gap.
            for (; i < numberOfAxles; i++, j1++)
            {

                ellips = new Rectangle(initialX, initialY, ellipsWidth, ellipsHeight);
                oGrahics.DrawEllipse(oPen, ellips);

                ellips = new Rectangle(initialX + 10, initialY + 10, 10, 10);

              
                if (j1 < Convert.ToInt32(Math.Round(Convert.ToDouble(spacing.Length))))
                {
                    if (counter < points1.Length)
                    {
                        // The first loop axle closes the gap left open by the fixed part. That
                        // axle always sits at X 230, so the gap's spacing does not set its
                        // position. counter moves one slot, the line drops 10 px, and continue
                        // skips moving initialX, so the next pass redraws the same circle and
                        // starts the next gap from it. Example "2-2" with four axles: slot 3 =
                        // (245,178), slot 4 = (245,188), and slot 5 lies 30 px plus spacing[2]
                        // further right.
                        points1[counter] = new Point(initialX +  15, axeleLineBreakY);

                        if (counter == 5 && configuration.Trim().StartsWith("3"))
                        {
                           counter = counter + 1;
                           axeleLineBreakY = axeleLineBreakY + 10;
                           continue;
                        }
                        if (counter == 3 && configuration.Trim().StartsWith("2"))
                        {
                            counter = counter + 1;
                            axeleLineBreakY = axeleLineBreakY + 10;
                            continue;
                        }

                    }
                    // Later axles move right by the 30 px circle width plus the rounded spacing,
                    // and the new centre ends the current gap.
                    initialX = initialX + ellipsWidth + Convert.ToInt32(Math.Round(Convert.ToDouble(spacing[j1])));
                    if (counter < points1.Length-1)
                    {
                        points1[counter + 1] = new Point(initialX + 15, axeleLineBreakY);
                    }

                }
                counter = counter + 2;
                axeleLineBreakY = axeleLineBreakY + 10;
                
            }

            // Same selection as in drawDimension: one X per axle, ordered left to right.
            List <int> pointsArray = new List<int>();
            for (int k = 0; k < points1.Length; k++)
            {
                if (k == 0)
                {
                    pointsArray.Add(points1[k].X);
                }
                else if ((k % 2) != 0)
                {
                    pointsArray.Add(points1[k].X);
                }
            }

            
            int k1 = 0;
            int j = 0;
            // Draws the gap lines and, when drawstring is set, their spacing labels, shifted left
            // by 15 px for configurations starting with "3" or "4" and by 10 px otherwise.
            while (k1 < (points1.Length - 1))
            {
                oGrahics.DrawLine(oPen, points1[k1], points1[k1 + 1]);

                if (drawstring)
                {
                    if (configuration.Trim().StartsWith("3") || configuration.Trim().StartsWith("4"))
                    {
                        oGrahics.DrawString(converDecimalToFtIn((spacing[j]).ToString()), oStringFont, oSolidBrush, ((points1[k1].X + points1[k1 + 1].X) / 2) -15, points1[k1].Y);
                    }
                    else
                    {
                        oGrahics.DrawString(converDecimalToFtIn((spacing[j]).ToString()), oStringFont, oSolidBrush, ((points1[k1].X + points1[k1 + 1].X) / 2) -10, points1[k1].Y);
                    }
                        
                }
                    k1 = k1 + 2;
                j = j + 1;
            }

            // Rear overhang dimension from 15 px left to 50 px right of the last gap point, at the
            // same height as the front overhang.
            if (!string.IsNullOrEmpty(rearOverHang))
            {
                oGrahics.DrawLine(oPen, points1[points1.Length-1].X-15, 170, points1[points1.Length - 1].X-15, 180);
                oGrahics.DrawLine(oPen, points1[points1.Length - 1].X+50, 170, points1[points1.Length - 1].X+50, 180);

                oGrahics.DrawLine(oPen, points1[points1.Length - 1].X-15, 175, points1[points1.Length - 1].X+50, 175);

               
                oGrahics.DrawString("Rear Overhang:" + rearOverHang, oStringFont, oSolidBrush, points1[points1.Length - 1].X-15+30, 200);
            }
            
            // A 6 px tick at each gap end point, reusing point1 and point2 as scratch values.
            for (int k = 0; k < points1.Length; k++)
            {
                
                point1.Y = points1[k].Y - 3;
                point1.X = points1[k].X;
                point2.Y = points1[k].Y + 3;
                point2.X = points1[k].X;
                oGrahics.DrawLine(oPen, point1, point2);
            }
            int weightcount = 0;
            // Vertical line at each axle centre; weight needs one entry per axle. A weight of zero
            // or less gets no label and is counted. The next positive weight's label then moves
            // left by 25 px after one such axle, 40 px after two, and 5 px otherwise, and the
            // count resets.
            for (int j2 = 0; j2 < pointsArray.Count; j2++)
            {
                Point point3 = new Point();
                Point point4 = new Point();
                point3.X = Convert.ToInt32(pointsArray.ToArray()[j2]);
                point3.Y = points1[0].Y - 20;
                point4.X = Convert.ToInt32(pointsArray.ToArray()[j2]);
                point4.Y = points1[points1.Length - 1].Y + 10;
                oGrahics.DrawLine(oPen, point3, point4);
                if (weight[j2] <= 0)
                {
                    weightcount++;
                }
                else if (drawstring && weight[j2] > 0)
                {
                    if (weightcount == 1)
                    {
                        oGrahics.DrawString(OdowUtil.weightToString(Convert.ToInt32(weight[j2])), oWeightFont, oSolidBlackBrush, point3.X - 25, point4.Y + 5);                       
                    }
                    else if (weightcount == 2)
                    {
                        oGrahics.DrawString(OdowUtil.weightToString(Convert.ToInt32(weight[j2])), oWeightFont, oSolidBlackBrush, point3.X - 40, point4.Y + 5);
                    }
                    else
                    {
                        oGrahics.DrawString(OdowUtil.weightToString(Convert.ToInt32(weight[j2])), oWeightFont, oSolidBlackBrush, point3.X - 5, point4.Y + 5);                        
                    }
                    weightcount = 0;
                }
            }

            // Draws a pair of bars at Y 125 and 133 over each group after the first, from 15 px
            // left of its first axle centre to 30 px right of its last. count1 starts at Begin,
            // which is the index of the last fixed axle here, so count1 + 1 is the first axle of
            // the next group. Example "3-2-2": the bars cover axle indices 3 to 4, then 5 to 6.
            if (spaceArray.Length > 2)
            {               
                int count1 = Begin;
                for (int l = 1; l < spaceArray.Length; l++)
                {
                    int spaceEX = Convert.ToInt32(spaceArray[l]);
                    oGrahics.DrawLine(oPen,new Point(pointsArray[count1 + 1] - 15, 133), new Point(pointsArray[count1 + spaceEX] + 30, 133));
                    oGrahics.DrawLine(oPen, new Point(pointsArray[count1 + 1] - 15, 125), new Point(pointsArray[count1 + spaceEX] + 30, 125));
                    count1 = count1 + spaceEX;
                }
            }
            else if (spaceArray.Length != 1)
            {
                // With exactly two groups, one pair of bars runs from the first axle of the second
                // group to the last axle.
                oGrahics.DrawLine(oPen, new Point(pointsArray[Begin + 1] - 15, 133), new Point(pointsArray[pointsArray.Count -1] + 30, 133));
                oGrahics.DrawLine(oPen, new Point(pointsArray[Begin + 1] - 15, 125), new Point(pointsArray[pointsArray.Count -1] + 30, 125));
            }

            // Axle numbers 1 to n at each centre, drawn whether or not drawstring is set.
            for (int j2 = 0; j2 < pointsArray.Count; j2++)
            {                
                oGrahics.DrawString((j2+1).ToString(), oFont, oSolidBrush, new Point(pointsArray[j2] - 7, 133));
                
            }

            // The totals use the unrounded spacing and weight values, zero weights included.
            double totalLength = 0;
            for (int k = 0; k < spacing.Length; k++)
            {
                totalLength = totalLength + Convert.ToDouble(spacing[k]);
            }

            double totalWeight = 0;
            for (int k = 0; k < weight.Length; k++)
            {
                totalWeight = totalWeight + Convert.ToDouble(weight[k]);
            }

            // Summary lines go below the last gap line at startX. The bridge and weight totals
            // appear only when drawstring is set, and the weight unit comes from the global
            // resource class Text.
            oGrahics.DrawString("Number Of Axles:" + numberOfAxles.ToString(), oFont, oSolidBrush, startX, points1[points1.Length - 1].Y + 55);
            if (drawstring)
            {
                oGrahics.DrawString("Total Bridge:" + converDecimalToFtIn(totalLength.ToString()), oFont, oSolidBrush, startX, points1[points1.Length - 1].Y + 75);
                oGrahics.DrawString("Total Weight:" + totalWeight.ToString() + HttpContext.GetGlobalResourceObject("Text", "Weight").ToString(), oFont, oSolidBrush, startX, points1[points1.Length - 1].Y + 95);
            }
            }
            finally
            {
                // Releases the GDI objects, including whichever text brush was chosen; the bitmap
                // goes to the caller.
                oGrahics.Dispose();
                oPen.Dispose();
                oFont.Dispose();
                oStringFont.Dispose();
                oWeightFont.Dispose();
                oFontFamily.Dispose();
                oSolidBrush.Dispose();
                oSolidBlackBrush.Dispose();
            }

            return oBitmap;
        }

        /// <summary>
        /// The part before the point becomes feet and the digits after it become inches; a single
        /// digit after the point gets a 0 appended. Example: "12.5" gives 12'50" and "12.75" gives
        /// 12'75". With MetricUnit "Y", the two parts are joined by the UnitLen1 and UnitLen2
        /// resources instead. Whole numbers such as "30" get only the UnitLen1 suffix in both unit
        /// modes.
        /// </summary>
        public static string converDecimalToFtIn(string decimalSpacing)
        {
            string retVal = decimalSpacing;
            string adddecimal = string.Empty;
            if(decimalSpacing.Contains("."))
            {
                string[] space = decimalSpacing.Split(new char[] { '.' });
                if (space[1].Length == 1)
                {
                    adddecimal = "0";
                }
                if (GenUtil.Util.OO.ODOWSettings.MetricUnit == "Y")
                {
                    retVal = space[0] + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() + " " + space[1] + adddecimal + HttpContext.GetGlobalResourceObject("Text", "UnitLen2").ToString() ;
                }
                else
                {
                    retVal = space[0] + "\'" + space[1] + adddecimal + "\"";
                }
            }
            else
            {
                retVal = retVal + HttpContext.GetGlobalResourceObject("Text", "UnitLen1").ToString() ;
            }
            return retVal;
        }
    }
}
