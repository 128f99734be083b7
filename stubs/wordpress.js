#!/usr/bin/env node
// Stand-in for a WordPress site with its JWT plugin, user demouser/demopwd: stubs/wordpress.js PORT
let token;
require('http').createServer(async (req, res) => {
    let body = '';
    for await (const chunk of req) body += chunk;
    const route = req.method + ' ' + req.url.replace(/.*\/wp-json\//, '');
    const signedIn = token && req.headers.authorization === 'Bearer ' + token;
    let status = 403, reply = {};
    if (route === 'POST jwt-auth/v1/token') {
        const user = JSON.parse(body);
        if (user.username === 'demouser' && user.password === 'demopwd') {
            token = require('crypto').randomUUID();
            status = 200, reply = { token };
        }
    } else if (signedIn && route === 'POST jwt-auth/v1/token/validate') {
        status = 200;
    } else if (signedIn && route === 'POST wp/v2/posts') {
        reply = JSON.parse(body);
        console.log(reply.title + '\n' + reply.content);
        status = 201;
    }
    res.writeHead(status).end(JSON.stringify(reply));
}).listen(process.argv[2], 'localhost');
