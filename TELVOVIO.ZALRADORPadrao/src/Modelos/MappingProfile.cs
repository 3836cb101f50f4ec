/*
 * Registers AutoMapper maps both ways between BaseBksException and OutputErrorApi, so either type
 * converts into the other.
 */
using TELVOVIO.ZALRADORPadrao.Exceptions;
using AutoMapper;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<BaseBksException, OutputErrorApi>();
            CreateMap<OutputErrorApi, BaseBksException>();
        }
    }
}
