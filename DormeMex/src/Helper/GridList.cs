using PortfolioCommon;
using DormeMex.Interfaces;

namespace DormeMex.Helper
{
}
