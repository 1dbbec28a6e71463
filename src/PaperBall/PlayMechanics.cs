/*
 * Loads a default formation from a binary resource and makes positioned copies of it for each
 * team. Physics then moves those players step by step. It gathers displacements in VF, separates
 * overlapping players, pushes each player along its heading, and applies and clears VF after each
 * step. Angles are in degrees, with 0 pointing to negative Y and 90 to positive X. A PlayBook
 * holds the plays an opponent is drawn from at random.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone;
using Microsoft.Phone.Shell;

#endregion

namespace PaperBall
    {
    public class Play : List<Player>
        {
        public static Play DefaultPlay;

        static Play()
            {
            DefaultPlay = new Play();
            // Each record is four bytes: X (negated, times 3), Y (times 3), UI, and angle (times
            // 2). For example, bytes 10, 50, 1, 45 give P (-30, 150), UI 1 and A 90. Reading stops
            // when PeekChar reports the end of the stream.
            using var br = new BinaryReader(Helper.GetStream("Data/Play"));
            while (br.PeekChar() != -1)
                {
                var player = new Player
                    {
                        P = new Point(-br.ReadByte()*3, br.ReadByte()*3),
                        UI = br.ReadByte(),
                        A = br.ReadByte()*2
                    };
                DefaultPlay.Add(player);
                }
            }

        /// <summary>
        /// Builds new Player objects, so edits to the copy leave the source play untouched. Point
        /// is a struct, so P is copied by value, and VF starts at zero.
        /// </summary>
        public Play CopyPlay(double lineOfScrimmage, bool isHomeTeam)
            {
            var play = new Play();
            foreach (Player iPlayer in this)
                {
                Player dPlayer;
                dPlayer = new Player
                    {
                        UI = iPlayer.UI,
                        P = iPlayer.P,
                        A = iPlayer.A,
                        F = iPlayer.F,
                        IsHomeTeam = isHomeTeam
                    };

                // The away side is mirrored: X flips sign and the heading becomes 360 - A. A
                // player at X -30 facing 90 becomes X 30 facing 270.
                if (!isHomeTeam)
                    {
                    dPlayer.P.X *= -1;
                    dPlayer.A = 360 - dPlayer.A;
                    }

                // Shifts each player's X by lineOfScrimmage; passing the negated value turns an
                // absolute play back into a relative one.
                dPlayer.P.X += lineOfScrimmage;

                play.Add(dPlayer);
                }

            return play;
            }
        }

    public class Physics : Play
        {
        public Physics()
            {
            }

        /// <summary>
        /// VF holds the displacement gathered in this step. It is added to P and then reset, so
        /// pushes do not carry over to the next step.
        /// </summary>
        public void ApplyVelocity()
            {
            foreach (Player i in this)
                {
                i.P.X += i.VF.X;
                i.P.Y += i.VF.Y;
                i.VF = new Point(0, 0);
                }
            }

        /// <summary>
        /// Moves each player half of F along its heading; with the default F of 6, that is 3 units
        /// per call.
        /// </summary>
        public void ApplyDriveForces()
            {
            foreach (Player p in this)
                {
                Point m = AngleToVector(p.A);
                p.VF.X += m.X*p.F*.5;
                p.VF.Y += m.Y*p.F*.5;
                }
            ApplyVelocity();
            }

        /// <summary>
        /// Every ordered pair is visited, so each of two overlapping players moves away from the
        /// other by half the overlap. For an isolated pair with radii 45 and 45 at distance 80, the
        /// overlap is 10, so each moves 5 and they end up just touching. All pushes are summed
        /// before any position changes.
        /// </summary>
        public void ResolveCollisions()
            {
            foreach (Player p1 in this)
                {
                foreach (Player p2 in this)
                    {
                    if (IsHit(p1, p2))
                        {
                        double distBetweenCenters = FindDistance(p1.P, p2.P);
                        Point MV = AngleToVector(FindAngle(p1.P, p2.P));
                        p1.VF.X -= (MV.X*((p1.R + p2.R) - distBetweenCenters))/2;
                        p1.VF.Y -= (MV.Y*((p1.R + p2.R) - distBetweenCenters))/2;
                        }
                    }
                }
            ApplyVelocity();
            }

        /// <summary>
        /// A player never hits itself. Two players hit only when their centres are closer than the
        /// sum of their radii, so exactly touching does not count.
        /// </summary>
        public bool IsHit(Player p1, Player p2)
            {
            if (p1 == p2)
                {
                return false;
                }
            double d = FindDistance(p1.P, p2.P);
            return d < p1.R + p2.R;
            }

        Point AngleToVector(double a)
            {
            double Ag = (Math.PI*a)/180;
            return new Point(Math.Sin(Ag), -Math.Cos(Ag));
            }

        /// <summary>
        /// Gives the angle from p1 to p2 in the same convention that AngleToVector reverses.
        /// </summary>
        public static double FindAngle(Point p1, Point p2)
            {
            return ((Math.Atan2(p2.X - p1.X, -(p2.Y - p1.Y)) * 180.0) / Math.PI);
            }

        double FindDistance(Point p1, Point p2)
            {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2.0) + Math.Pow(p2.Y - p1.Y, 2));
            }
        }


    /// <summary>
    /// GetRandomPlay needs at least one play, because indexing an empty list throws.
    /// </summary>
    public class PlayBook : List<Play>
        {
        public Play GetRandomPlay()
            {
            var lv = new Random();
            // Any play of the playbook can be chosen, the newest included.
            return this[lv.Next(Count)];
            }
        }


    /// <summary>
    /// Going by how Physics uses them: P is the position, VF the pending displacement, F the drive
    /// strength, R the collision radius and A the heading in degrees.
    /// </summary>
    public class Player
        {
        public Point P = new Point(800, 300);
        public Point VF;
        public double F = 6;
        public int R = 45;
        public double A;
        public int UI;
        public bool IsHomeTeam;
        }
    }
