/*
 * Tests LRank: the day's best score and distance kept in player storage, submission of a new best,
 * the board read through the Joy back end on a device, and the LMD5Code encoding of stored scores.
 */
using System;
using GARVEMEX;
using UnityEngine;
using Xunit;

public class RankTests
{
    [Fact]
    public void RankKeepsTheDayRecordAndReadsTheBoard()
    {
        Module.Start();
        // Adding 50 to the current best makes this a new best whatever earlier tests left, so the
        // submit line is printed.
        int score = LRank.highestScore + 50;
        string submitted = Module.Output(() => LRank.HandlePlayerScoreOnGameOver(score));
        Assert.Contains("submitRankScore : " + score, submitted);
        Assert.Equal(score, LRank.highestScore);
        Assert.True(LRank.MaxScore >= score);
        int distance = LRank.highestDistance + 10;
        // SaveDistance returns true for a new best, and false when the same distance is saved
        // again.
        Assert.True(LRank.SaveDistance(distance));
        Assert.True(LRank.MaxDistance >= distance);
        Assert.False(LRank.SaveDistance(distance));

        LRankData data = null;
        using (Module.Device())
        {
            // doInitJoy runs inside the device block so the board comes from the SDK. There this
            // device is the only user, ranked 1 with the submitted score.
            GARVEMEXControl.getJoy().doInitJoy();
            LRank.GetGameRank(answer => data = answer);
        }
        Assert.True(data.mSelf.mySelf);
        Assert.Equal(score.ToString(), data.mSelf.score);
        Assert.Equal(1, data.mSelf.rank);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, Assert.Single(data.rankUsers).userId);
    }

    [Fact]
    public void RecordOfAnotherDayIsResetAndABoardWithoutMeSubmitsTheRecord()
    {
        Module.Start();
        // Marks the stored best, an encoded 70, as yesterday's, so Initialize resets the best to
        // 0.
        LPlayerUtils.Save("highestScoreDay", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        LPlayerUtils.Save("highestScore", LMD5Code.Encode("70"));
        LRank.Initialize();
        Assert.Equal(0, LRank.highestScore);

        bool answered = false;
        // In the editor GetGameRank does not call back before it returns.
        LRank.GetGameRank(answer => answered = true);
        Assert.False(answered);

        LRankData data = null;
        string output;
        using (Module.Device())
        {
            GARVEMEXControl.getJoy().doInitJoy();
            // A board without this player gives mySelf false and no users, and the current best of
            // 0 is submitted.
            output = Module.Output(() => LRank.GetGameRank(answer => data = answer));
        }
        Assert.False(data.mSelf.mySelf);
        Assert.Null(data.rankUsers);
        Assert.Contains("submitRankScore : 0", output);
    }

    [Fact]
    public void ScoreEncodingRoundTrips()
    {
        // Encoding changes the text and decoding gives it back, for short and longer digit
        // strings.
        foreach (var text in new[] { "0", "12", "123456" })
        {
            Assert.NotEqual(text, LMD5Code.Encode(text));
            Assert.Equal(text, LMD5Code.Decode(LMD5Code.Encode(text)));
        }
    }
}
