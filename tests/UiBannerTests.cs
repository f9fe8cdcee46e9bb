/*
 * Runs the example host in memory for each test: the banners go to a temporary JSON file, and the
 * host's ApplicationId and BannersFile settings point at that file. Each test then requests "/"
 * with a serialized ModuleConfig and checks the rendered HTML as text. Together the tests cover
 * filtering by position and tenant, ordering, layout choice by style, and display options.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class UiBannerTests
{
    // The example host with the tenant "app" and the given banners.
    private static WebApplicationFactory<Program> Host(params object[] banners)
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, JsonSerializer.Serialize(banners));
        return new WebApplicationFactory<Program>().WithWebHostBuilder(b =>
            b.UseSetting("ApplicationId", "app").UseSetting("BannersFile", file));
    }

    /// <summary>
    /// Each property of metaFields becomes a ModuleConfig entry. Escaping keeps the JSON braces and
    /// quotes intact in the query string.
    /// </summary>
    private static Task<string> Render(WebApplicationFactory<Program> host, object metaFields) =>
        host.CreateClient().GetStringAsync("/?moduleViewModel=" +
            Uri.EscapeDataString(JsonSerializer.Serialize(new { ModuleConfig = metaFields })));

    /// <summary>
    /// Banner("A", 1) gives Top, tenant "app", Link "/A", Image "A.png" and Title "A".
    /// </summary>
    private static object Banner(string title, int order, string position = "Top", string app = "app") =>
        new { ApplicationId = app, Position = position, Order = order, Link = "/" + title, Image = title + ".png", Title = title };

    [Fact]
    public async Task ShowsBannersOfPositionAndApplicationByOrder()
    {
        // Side is excluded by its Left position and Other by its tenant. B and C tie on order 2,
        // so B must stay ahead of C as it is in the file.
        using var host = Host(Banner("B", 2), Banner("Side", 0, "Left"), Banner("A", 1), Banner("Other", 0, app: "other"), Banner("C", 2));
        var html = await Render(host, new { position = "Top" });
        Assert.DoesNotContain("Side", html);
        Assert.DoesNotContain("Other", html);
        // Passing the HTML as the message shows the page when the order check fails.
        Assert.True(html.IndexOf("alt=\"A\"") < html.IndexOf("alt=\"B\"") && html.IndexOf("alt=\"B\"") < html.IndexOf("alt=\"C\""), html);
    }

    [Fact]
    public async Task ChoosesLayoutByStyle()
    {
        using var host = Host(Banner("A", 1));
        // Empty and unknown styles must both fall back to the horizontal layout.
        foreach (var (style, layout) in new[] { ("AdsVertical", "UiBannerVertical"), ("AdsHorizontal", "UiBannerHorizontal"),
            ("", "UiBannerHorizontal"), ("Other", "UiBannerHorizontal") })
        {
            var html = await Render(host, new { position = "Top", style });
            // The space before the closing quote is where an empty BannerClassName goes, as
            // "promo" fills it in the next test.
            Assert.Contains($"class=\"{layout} \"", html);
            Assert.Contains($"data-style=\"{style}\"", html);
        }
    }

    [Fact]
    public async Task AppliesDisplayOptions()
    {
        using var host = Host(Banner("A", 1));
        var html = await Render(host, new { position = "Top", BannerClassName = "promo", IsLazyLoadImg = "true", DelayTime = "500" });
        Assert.Contains("class=\"UiBannerHorizontal promo\"", html);
        Assert.Contains("loading=\"lazy\"", html);
        Assert.Contains("data-delay=\"500\"", html);
        // Only a lowercase "true" turns on lazy loading. Empty, fractional or suffixed delays fall
        // back to 2000.
        foreach (var (lazy, delay) in new[] { ("True", ""), ("yes", "1.5"), ("", "3s") })
        {
            html = await Render(host, new { position = "Top", IsLazyLoadImg = lazy, DelayTime = delay });
            Assert.DoesNotContain("loading=", html);
            Assert.Contains("data-delay=\"2000\"", html);
        }
    }
}
