using System;
using System.Collections.Generic;

namespace Lanmerio.Common.AdminTool.Models
{
    /// <summary>
    /// The seasonal game. BeginsOn and EndsOn are UTC and both inclusive.
    /// </summary>
    public class GameConfig
    {
        public bool GameEnabled { get; set; }
        public DateTime BeginsOn { get; set; }
        public DateTime EndsOn { get; set; }
        public string Url { get; set; }
        public string PopupText { get; set; }
        public string ButtonText { get; set; }
        public string BannerImageUrl { get; set; }
        public string BannerAnimationUrl { get; set; }
        public List<GameAnimation> Animations { get; set; } = new List<GameAnimation>();
    }
}
