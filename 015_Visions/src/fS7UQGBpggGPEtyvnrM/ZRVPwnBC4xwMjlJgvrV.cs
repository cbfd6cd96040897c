/*
 * Keeps a UserControl's comment, note and tag panels in step with the summary link labels above
 * them. Containers lykis4na3B, DS6ineWvqO and FiniiqyqsR hold CommentVC, GalleryPhoto and TagVC
 * items; hk, jdOq4XdB3v and VAmqw3Jjlj show their count or tag list, with a LinkArea marking the
 * clickable span. The add paths drop the container's placeholder label, add the new item, scroll
 * it into view, select it and refresh the count. The removal handlers detach the sender, recount,
 * and then call BNWyCROYH, ib or ic, which put the placeholder back only when the container is
 * empty. GalleryPhoto events also set or clear V5HqamgVqi's Selection region.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Runtime.CompilerServices;

using Dranefen.FlickrServices;

using CommentVC = hmMqa1BBnZLeI08pnFu.bojq6pBG99jpuViFFq0;
using TagVC = AwEXfsBOA1VC5ZvoITl.Mey6t2B9l30nMsF1ioZ;
using GalleryPhoto = Zlw2S0BamAslOyCVGCy.GEmIk0BLqdNIYwkt6OC;

namespace fS7UQGBpggGPEtyvnrM
{
    internal sealed partial class ZRVPwnBC4xwMjlJgvrV : UserControl
    {
        #region Private Methods
        /// <summary>
        /// Writes the comment count into hk and links a 10-character span that starts one character
        /// past the digits. For example, count 12 gives text "12" and LinkArea(3, 10). With no
        /// comments, the SuOqKJrf2b flag chooses between a fixed text linked at (13, 10) and no
        /// clickable span.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void o7UtPMdPv(int count)
        {
            if (count > 0)
            {
                string text = count.ToString();
                hk.fWGvWEe7N(string.Format(n.am("ewAwAH0AIABjAG8AbQBtAGUAbgB0ACgAcwApAA=="), text));
                hk.stH7TjsU1(new LinkArea(text.Length + 1, 10));
                return;
            }

            if (SuOqKJrf2b)
            {
                rf2VHyKrdB(hk, n.am("TgBvACAAYwBvAG0AbQBlAG4AdABzAC4AIABBAGQAZAAgAG4AZQB3AC4ALgAuAA=="));
                hk.stH7TjsU1(new LinkArea(13, 10));
                return;
            }

            hk.fWGvWEe7N(n.am(""));
            BahVfaAIjq(hk, new LinkArea(0, 0));
        }

        /// <summary>
        /// Works like the comment summary, but for jdOq4XdB3v with a 7-character link. Count 3
        /// gives LinkArea(2, 7). With zero, the rLdqg1dgAo flag chooses a fixed text linked at (10,
        /// 10) or no clickable span.
        /// </summary>
        private void N3LKVAhBw(int count)
        {
            if (count > 0)
            {
                string text = count.ToString();
                rf2VHyKrdB(jdOq4XdB3v, R1EVSTVNa3(n.am("ewAwAH0AIABuAG8AdABlACgAcwApAA=="), text));
                jdOq4XdB3v.stH7TjsU1(new LinkArea(text.Length + 1, 7));
                return;
            }

            if (rLdqg1dgAo)
            {
                rf2VHyKrdB(jdOq4XdB3v, n.am("TgBvACAAbgBvAHQAZQBzAC4AIABBAGQAZAAgAG4AZQB3AC4ALgAuAA=="));
                jdOq4XdB3v.stH7TjsU1(new LinkArea(10, 10));
                return;
            }

            jdOq4XdB3v.fWGvWEe7N(n.am(""));
            BahVfaAIjq(jdOq4XdB3v, new LinkArea(0, 0));
        }

        private void lYMgm5Ecm(PhotoTag[] tags)
        {
            // A null array and an empty array are handled the same way here, so the loop below
            // always has at least one tag.
            if (tags == null || tags.Length == 0)
            {
                if (rLdqg1dgAo)
                {
                    VAmqw3Jjlj.fWGvWEe7N(n.am(""));
                    VAmqw3Jjlj.stH7TjsU1(new LinkArea(9, 7));
                    return;
                }

                rf2VHyKrdB(
                    VAmqw3Jjlj, n.am(""));
                VAmqw3Jjlj.stH7TjsU1(new LinkArea(0, 0));
                return;
            }

            // Starts as null because string.Concat treats null as empty, so the first tag needs no
            // special case.
            string text = null;
            for (int i = 0; i < tags.Length; i++)
                text = string.Concat(text, tags[i].Tag, n.am("LAAgAA=="));

            // ir is given the position text.Length - 2 and the count 2, which cover the separator
            // left after the last tag.
            if (!string.IsNullOrEmpty(text))
                text = (string) ir(text, text.Length - 2, 2);

            rf2VHyKrdB(
                VAmqw3Jjlj, string.Format(
                    n.am(""), text));
            // The link starts at 10 and spans exactly the joined tag text.
            VAmqw3Jjlj.stH7TjsU1(new LinkArea(10, text.Length));
        }

        /// <summary>
        /// Passes e and h with a two-placeholder format to fe9V8aZjbG and hands the result to
        /// wykqLHQUu9. LinkArea(0, 0) then leaves nothing clickable.
        /// </summary>
        private void IXQdCt1FH(string e, string h)
        {
            wykqLHQUu9.fWGvWEe7N((string) fe9V8aZjbG(
                           n.am("RABpAG0AZQBuAHMAaQBvAG4AcwAgAGEAcgBlACAAewAwAH0AIAB4ACAAewAxAH0A"), e,
                           h));
            wykqLHQUu9.stH7TjsU1(new LinkArea(0, 0));
        }

        /// <summary>
        /// The link starts at 11 and covers exactly e, so muOMD3qH7 can cut the value back out of
        /// the label. For example, a 5-character e gives LinkArea(11, 5).
        /// </summary>
        private void b2J9L3f7j(string e)
        {
            ywXqDVeQvB.fWGvWEe7N(string.Format(n.am("VABhAGsAZQBuACAAdwBpAHQAaAAgAHsAMAB9AA=="), e));
            ywXqDVeQvB.stH7TjsU1(new LinkArea(11, e.Length));
        }

        private void V8QuGNocf(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            kRMBExxwWZ(hp, n.am("UAByAGkAdgBhAGMAeQA="));
        }

        private void bf1eSp4cp(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            kRMBExxwWZ(jujiEVAKmp, n.am("RABhAHQAZQBzAA=="));
        }

        /// <summary>
        /// Makes the same kRMBExxwWZ call with the same arguments as bf1eSp4cp.
        /// </summary>
        private void H6xUvvCf5(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            kRMBExxwWZ(jujiEVAKmp, n.am("RABhAHQAZQBzAA=="));
        }

        private void c02O3xTsl(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            kRMBExxwWZ(yOfiSnY24h, n.am(""));
            // The placeholder is only in the container while it holds no comments, so a click on
            // an empty panel also starts a new comment.
            if (OInV3qFw2H(((System.Windows.Forms.Control) lykis4na3B).Controls, ND1i0lSXwl))
                BOuDkXhkZ(e, h);
        }

        private void fxSmWqAFM(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            kRMBExxwWZ(hm, n.am(""));
            // The same rule applies to the photo container: if its placeholder is showing, ie adds
            // the first item.
            if (((System.Windows.Forms.Control) DS6ineWvqO).Controls.Contains(SPgiX0LCAA))
                ie(e, h);
        }

        private void GMolqcN8A(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            kRMBExxwWZ(tqciqlkTKd, n.am(""));
        }

        /// <summary>
        /// Rebuilds a query from the clicked label. It takes linkArea.Length characters from
        /// area.Start, replaces one fixed string with another, and passes the formatted result to
        /// lQQBJQDZhY.
        /// </summary>
        private void muOMD3qH7(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            object text = mxXVcdLOTq(ywXqDVeQvB);
            LinkArea area = PZZVElBGeg(ywXqDVeQvB);
            LinkArea linkArea = ywXqDVeQvB.DNqrswB9X();
            string query = ((string) text).Substring(area.Start, linkArea.Length);
            query = query.Replace(n.am("IAA="), n.am("KwA="));
            lQQBJQDZhY((string) R1EVSTVNa3(n.am(""), query));
        }

        /// <summary>
        /// Asks WlMq8blmV3 for the owner's profile URL using hc.Owner.NSID and opens its Url
        /// through lQQBJQDZhY.
        /// </summary>
        private void db0aeO0KG(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs h)
        {
            FlickrUrl
                w = WlMq8blmV3.Urls_GetUserProfile(hc.Owner.NSID);
            lQQBJQDZhY(w.Url);
        }

        private void ivWxLOmXP(TagVC e)
        {
            ((System.Windows.Forms.Control) FiniiqyqsR).Controls.Add(e);
        }

        /// <summary>
        /// Registers E6GC4949u through a CommentVC.s delegate before the comment is added, so the
        /// comment's own removal returns here.
        /// </summary>
        private void TenPBUorV(CommentVC e)
        {
            f6oVNydIkv(
                e,
                new CommentVC.s(E6GC4949u));
            oZ6VhNiBfd(((System.Windows.Forms.Control) lykis4na3B).Controls, e);
        }

        /// <summary>
        /// bjg leads to X9eAQbm7B, which removes the photo. VAEVkbNbL5 and ZO6B2xnMPa both lead to
        /// PspbDKbSZ, which moves the selection region onto this photo.
        /// </summary>
        private void ok2WoaoGT(GalleryPhoto e)
        {
            VAEVkbNbL5(e, new EventHandler(PspbDKbSZ));
            e.bjg += X9eAQbm7B;
            e.ZO6B2xnMPa += PspbDKbSZ;
            oZ6VhNiBfd(((System.Windows.Forms.Control) DS6ineWvqO).Controls, e);
        }

        /// <summary>
        /// Adds SPgiX0LCAA only when DS6ineWvqO has no elements, so the placeholder never sits
        /// beside real photos.
        /// </summary>
        private void ib()
        {
            if (((ArrangedElementCollection) kmSV7HYenS(DS6ineWvqO)).Count != 0)
                return;

            ((System.Windows.Forms.Control) DS6ineWvqO).Controls.Add(SPgiX0LCAA);
            SPgiX0LCAA.Text = n.am("VABoAGkAcwAgAHAAaABvAHQAbwAgAGQAbwBlAHMAbgAnAHQAIABoAGEAdgBlACAAbgBvAHQAZQBzAC4A");
            if (rLdqg1dgAo)
            {
                // Appends more text to the label text just set, read back through Wx8V1BZCCv, only
                // when rLdqg1dgAo is set.
                Label label = SPgiX0LCAA;
                label.Text = string.Concat(
                    (string) Wx8V1BZCCv(
                        label),
                    n.am(
                        "DQAKAFQAbwAgAGMAcgBlAGEAdABlACAAYQAgAG4AZQB3ACAAbgBvAHQAZQAsACAAYwBsAGkAYwBrACAAbwBuACAAdABoAGUAIAAiAE4AZQB3ACAATgBvAHQAZQAiACAAYgB1AHQAdABvAG4ALgA="));
            }
        }

        /// <summary>
        /// Does the same placeholder check for lykis4na3B, gated by SuOqKJrf2b instead.
        /// </summary>
        private void BNWyCROYH()
        {
            if (((System.Windows.Forms.Control) lykis4na3B).Controls.Count != 0)
                return;

            ((System.Windows.Forms.Control) lykis4na3B).Controls.Add(ND1i0lSXwl);
            ND1i0lSXwl.Text = n.am("VABoAGkAcwAgAHAAaABvAHQAbwAgAGQAbwBlAHMAbgAnAHQAIABoAGEAdgBlACAAYwBvAG0AbQBlAG4AdABzAC4A");
            if (SuOqKJrf2b)
            {
                Label label = ND1i0lSXwl;
                label.Text = string.Concat(
                    (string) Wx8V1BZCCv(
                        label),
                    n.am(
                        "DQAKAFQAbwAgAGMAcgBlAGEAdABlACAAYQAgAG4AZQB3ACAAYwBvAG0AbQBlAG4AdAAsACAAYwBsAGkAYwBrACAAbwBuACAAdABoAGUAIAAiAE4AZQB3ACAAQwBvAG0AbQBlAG4AdAAiACAAYgB1AHQAdABvAG4ALgA="));
            }
        }

        /// <summary>
        /// Does the same placeholder check for FiniiqyqsR. It uses KNkVtCbOXf for the count and
        /// lGkBLiuv2p to set text.
        /// </summary>
        private void ic()
        {
            if (KNkVtCbOXf(((System.Windows.Forms.Control) FiniiqyqsR).Controls) != 0)
                return;

            ((System.Windows.Forms.Control.ControlCollection) kmSV7HYenS(FiniiqyqsR)).Add(ZI0iT7aHPN);
            lGkBLiuv2p(ZI0iT7aHPN, n.am("VABoAGkAcwAgAHAAaABvAHQAbwAgAGQAbwBlAHMAbgAnAHQAIABoAGEAdgBlACAAdABhAGcAcwAuAA=="));
            if (rLdqg1dgAo)
            {
                Label label = ZI0iT7aHPN;
                lGkBLiuv2p(label, string.Concat(
                    (string) Wx8V1BZCCv(label),
                    n.am(
                        "DQAKAFQAbwAgAGEAZABkACAAbgBlAHcAIAB0AGEAZwBzACwAIABjAGwAaQBjAGsAIABvAG4AIAB0AGgAZQAgACIAQQBkAGQAIABUAGEAZwBzACIAIABiAHUAdAB0AG8AbgAuAA==")));
            }
        }

        /// <summary>
        /// The sender is cast to CommentVC, so a sender of another type throws
        /// InvalidCastException. The recount runs before BNWyCROYH; if the order were reversed, a
        /// restored placeholder would be counted as one comment.
        /// </summary>
        private void E6GC4949u(object e, System.EventArgs h)
        {
            VQxVKagck9(((System.Windows.Forms.Control) lykis4na3B).Controls, (CommentVC) e);
            o7UtPMdPv(KNkVtCbOXf(kmSV7HYenS(lykis4na3B)));
            BNWyCROYH();
        }

        private void X9eAQbm7B(object e, System.EventArgs h)
        {
            VQxVKagck9(((System.Windows.Forms.Control) DS6ineWvqO).Controls, (GalleryPhoto) e);
            N3LKVAhBw(((System.Windows.Forms.Control) DS6ineWvqO).Controls.Count);
            // An empty Region clears the removed photo's selection, and Invalidate makes
            // V5HqamgVqi repaint without it.
            V5HqamgVqi.Selection = new Region();
            ((System.Windows.Forms.Control) V5HqamgVqi).Invalidate();
            ib();
            EWLBh3iUfk();
        }

        private void PspbDKbSZ(object e, System.EventArgs h)
        {
                // The as cast stores null in both fields if the sender is not a GalleryPhoto. The
                // Rectangle is then built from values taken from that photo.
                q0aq3eWWdb = V5HqamgVqi.Qk7JyM9uW = e as GalleryPhoto;
                V5HqamgVqi.Selection =
                    new Region(
                        new Rectangle(
                            j0BVghAd3N(q0aq3eWWdb), kVxVdU13HV(q0aq3eWWdb)));
        }

        /// <summary>
        /// Removes the tag control, calls ih, re-renders the label from hc.TagsCollection.Tags, and
        /// only then restores the placeholder if no tags are left.
        /// </summary>
        private void vDT6l0SJn(object e, System.EventArgs h)
        {
            VQxVKagck9(
                kmSV7HYenS(FiniiqyqsR), (TagVC) e);
            ih();
            lYMgm5Ecm(hc.TagsCollection.Tags);
            ic();
        }

        private void ie(object e, System.EventArgs h)
        {
            // The placeholder is removed first so the count at the end reflects only real photos.
            if (((System.Windows.Forms.Control.ControlCollection)
                 kmSV7HYenS(DS6ineWvqO)).Contains(SPgiX0LCAA))
                VQxVKagck9(
                    ((System.Windows.Forms.Control) DS6ineWvqO).Controls, SPgiX0LCAA);

            V5HqamgVqi.AllowSelection = true;
            // The new photo is built from hc.ID and wired through ok2WoaoGT before it is scrolled
            // to and selected.
            GalleryPhoto photo = new GalleryPhoto(hc.ID);
            ok2WoaoGT(photo);
            ((System.Windows.Forms.ScrollableControl) DS6ineWvqO).ScrollControlIntoView(photo);
            photo.Select();
            N3LKVAhBw(((System.Windows.Forms.Control) DS6ineWvqO).Controls.Count);
        }

        private void BOuDkXhkZ(object e, System.EventArgs h)
        {
            // Mirrors ie for comments. It removes ND1i0lSXwl before adding, so the count passed to
            // o7UtPMdPv includes only real comments.
            if (OInV3qFw2H(((System.Windows.Forms.Control) lykis4na3B).Controls, ND1i0lSXwl))
                ((System.Windows.Forms.Control.ControlCollection) kmSV7HYenS(lykis4na3B)).Remove(
                    ND1i0lSXwl);

            CommentVC comment = new CommentVC(hc.ID);
            TenPBUorV(comment);
            ((System.Windows.Forms.ScrollableControl) lykis4na3B).ScrollControlIntoView(comment);
            comment.Select();
            o7UtPMdPv(((System.Windows.Forms.Control) lykis4na3B).Controls.Count);
        }
        #endregion
    }
}
