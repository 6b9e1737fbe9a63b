/*
 * Fetches the tag list by awaiting a PlacesRequest built around a TagsEndpoint and typed to
 * TagsResponse.
 */
using System;
using System.Threading.Tasks;
using Places.Framework.Model;  
using Places.Framework.DataAccess.Endpoint;      
using Places.Framework.DataAccess.Endpoint.Music;       

namespace Places.Framework.DataAccess.Music
{
    public sealed class TagJsonDal : ITagDal
    {
        public async Task<ResponseDocument<TagsResponse>> GetTags() 
        {
            var request = new PlacesRequest<TagsResponse>(new TagsEndpoint()); 
            // The awaited document is returned unchanged; nothing here inspects it.
            return await request.GetResponse();
        }
    }
}
