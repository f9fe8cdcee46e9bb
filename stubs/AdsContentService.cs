// Stand-in for the portal's ads service (GALREVAN.AdsMng.Business): serves the banners of a JSON file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using GALREVAN.AdsMng.Business.Models;

namespace GALREVAN.AdsMng.Business.Models
{
    public class AdsContentResponseModel
    {
        public string ApplicationId { get; set; }
        public string Position { get; set; }
        public int Order { get; set; }
        public string Link { get; set; }
        public string Image { get; set; }
        public string Title { get; set; }
    }
}

namespace GALREVAN.AdsMng.Business
{
    public interface IAdsContentService
    {
        Task<List<AdsContentResponseModel>> ListAllByPositionAsync(string applicationId, List<string> positions);
    }

    public class AdsContentService : IAdsContentService
    {
        private readonly List<AdsContentResponseModel> _banners;

        public AdsContentService(string bannersFile)
        {
            _banners = JsonSerializer.Deserialize<List<AdsContentResponseModel>>(File.ReadAllText(bannersFile));
        }

        // The application's banners whose position is asked, in the file's order: the caller sorts them.
        public Task<List<AdsContentResponseModel>> ListAllByPositionAsync(string applicationId, List<string> positions) =>
            Task.FromResult(_banners.Where(b => b.ApplicationId == applicationId && positions.Contains(b.Position)).ToList());
    }
}
