/*
 * Tests two chord-sheet sites, GakkiMe and Jtm. Each is fed a page's title, text and HTML, and the
 * tests check that a chord sheet becomes chord-track text, that other pages are refused, that
 * sites compare equal by site, and that WebBrowserForm hands the text to its MDI parent.
 * GetDocument's result (1 or -1) and IsChordSheet are checked apart, since a page can give 1 and
 * still not be a chord sheet. Body and Lines build the expected text, so the tests differ only in
 * header and delta time.
 */
using System;
using System.Reflection;
using ChordSheetDownloadSiteClassLibrary;
using ComboBoxGmProgramClassLibrary;
using DeltaTimeComboBoxClassLibrary;
using FormExClassLibrary;
using GakkiMeClassLibrary;
using JtmClassLibrary;
using WebBrowserFormClassLibrary;
using Xunit;

namespace Project.Tests
{
    // Mono's WebBrowser shows no page, so each site is given the title, text and HTML that
    // GetDocument(WebBrowser) reads from a shown page.
    public class ChordSheetTests
    {
        const string GakkiMeHtml = "<div class=\"head\"><p>作詞：山田太郎　作曲：山田花子</p></div>"
            + "<div class=\"score_02\"><p>C&nbsp;&nbsp;Am／F G7</p><p><span>さくら さくら</span></p><div><p>(N.C)</p></div></div>";
        const string JtmHtml = "<b>桜の歌 / 山田太郎</b><br>作詞：山田太郎／作曲：山田花子<br>\r\n"
            + "<tt>\r\n<a href=\"c.html\">C</a>&nbsp;&nbsp;<a href=\"am.html\">Am</a>/F G7<br>\r\nさくら さくら<br>\r\n(N.C)<br>\r\n</tt>";
        const string JtmText = "桜の歌 / 山田太郎\r\n作詞：山田太郎／作曲：山田花子\r\nC  Am/F G7\r\nさくら さくら\r\n(N.C)";

        /// <summary>
        /// The expected head is the title, a blank line, the artist and the credits as // lines,
        /// then strHeader and ChordTrack. Credits split by a full-width space (GakkiMe) or by ／
        /// (Jtm) are both expected to be joined by " / ".
        /// </summary>
        static string Body(string strHeader)
        {
            string n = Environment.NewLine;
            return n + "//桜の歌" + n + n + "//山田太郎" + n + "//作詞：山田太郎 / 作曲：山田花子" + n + strHeader
                + "ChordTrack" + n + n;
        }

        /// <summary>
        /// Every chord is followed by nDeltaTime, including both halves of Am／F and (N.C), which is
        /// written as NC. The lyric line becomes a // line.
        /// </summary>
        static string Lines(int nDeltaTime)
        {
            string n = Environment.NewLine;
            return string.Format("C {0} Am {0} F {0} G7 {0} " + n + "//さくら さくら" + n + "NC {0} " + n + n, nDeltaTime);
        }

        [Fact]
        public void GakkiMe_ChordSheetPageBecomesChordTrackTextWithTempo()
        {
            GakkiMe site = new GakkiMe();
            Assert.Equal(1, site.GetDocument("「桜の歌」 | 山田太郎 歌詞/コード検索サービス | 楽器.me", "桜の歌 山田太郎", GakkiMeHtml));
            Assert.True(site.IsChordSheet);
            string n = Environment.NewLine;
            Assert.Equal(Body(n + "Tempo = 96 //テンポを BPM = 96 に設定します。" + n + n) + Lines(1920),
                site.GetText(1920, true, 96, false, (MidiOutClassLibrary.GmProgram)0));
        }

        [Fact]
        public void Jtm_ChordSheetPageBecomesChordTrackTextWithTone()
        {
            Jtm site = new Jtm();
            Assert.Equal(1, site.GetDocument("桜の歌 / 山田太郎 - J-Total Music", JtmText, JtmHtml));
            Assert.True(site.IsChordSheet);
            Assert.Equal("桜の歌(山田太郎)", site.DocumentTitle);
            string n = Environment.NewLine;
            // The expected Tone = 25 comes from program 24, one more than the value passed, and
            // its name is taken from item 24 of ComboBoxGmProgram.
            string strTone = ((ItemObjectGmProgram)new ComboBoxGmProgram().Items[24]).GmProgramName;
            Assert.Equal(Body(n) + "Tone = 25 //音色を " + strTone + " に設定します。" + n + n + Lines(480),
                site.GetText(480, false, 120, true, (MidiOutClassLibrary.GmProgram)24));
        }

        [Fact]
        public void PagesThatAreNotChordSheetsAreRefused()
        {
            GakkiMe gakkiMe = new GakkiMe();
            Assert.Equal(-1, gakkiMe.GetDocument("歌詞/コード検索サービス | 楽器.me", "トップページ", "<p>トップページ</p>"));
            Assert.False(gakkiMe.IsChordSheet);
            // A title that parses, on a page that does not name the artist.
            Assert.Equal(1, gakkiMe.GetDocument("「検索」 | 山田太郎 歌詞/コード検索サービス | 楽器.me", "検索結果はありません", "<p>検索結果はありません</p>"));
            Assert.False(gakkiMe.IsChordSheet);
            Jtm jtm = new Jtm();
            Assert.Equal(-1, jtm.GetDocument("J-Total Music", "トップページ", "<p>トップページ</p>"));
            Assert.False(jtm.IsChordSheet);
            Assert.Equal(-1, jtm.GetDocument(null, null, null));
            Assert.False(jtm.IsChordSheet);
        }

        [Fact]
        public void SitesAreEqualBySite()
        {
            Assert.True(new Jtm() == new Jtm());
            Assert.False(new Jtm() == new GakkiMe());
            // Comparing a site with null is expected to give true for !=, not to throw.
            Assert.True(new GakkiMe() != null);
        }

        [Fact]
        public void WebBrowserForm_TakesChordSheetIntoNewDocumentOfItsMdiParent()
        {
            using (FormEx parent = new FormEx() { IsMdiContainer = true })
            using (WebBrowserForm form = new WebBrowserForm(false, 120, false, (MidiOutClassLibrary.GmProgram)0))
            {
                // As MainForm.ShowWebBrowserForm shows it.
                form.Show(parent);
                Assert.Contains(form, parent.MdiChildren);
                NotifyCreateEventArgs notified = null;
                parent.MdiChildNotifyCreate += (sender, e) => notified = e;
                Jtm site = new Jtm();
                site.GetDocument("桜の歌 / 山田太郎 - J-Total Music", JtmText, JtmHtml);
                form.ChordSheetDownloadSite = site;
                form.TimeBase = TimeBase.TimeBase96;
                // The private click handler is called through reflection because no button can be
                // clicked in a test. The text reaches the test only through the parent's
                // MdiChildNotifyCreate event.
                typeof(WebBrowserForm).GetMethod("ButtonGetChordSheet_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal("桜の歌(山田太郎)", notified.Title);
                // With TimeBase96 set, the expected delta time is 384 rather than the 480 of the
                // Jtm test, and the expected text has no Tempo or Tone line.
                Assert.Equal(Body(Environment.NewLine) + Lines(384), notified.Text);
            }
        }
    }
}
